// The host's scenes, as the scene files would hold them: each builder makes the scene's objects, wires
// their fields and button listeners as the inspector would, and keeps the prefabs outside the scene.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;

public static partial class Cenas
{
    /// <summary>
    /// Registers each scene builder under its scene name with EngineLoop, so that a later load
    /// command can build that scene. The menu scenes are built in this file, and the quiz,
    /// classification, platform and minigame4 scenes come from the partial methods declared below.
    /// </summary>
    public static void Registrar()
    {
        RegistrarMenus();
        RegistrarQuiz();
        RegistrarClassificacao();
        RegistrarPlataformas();
        RegistrarMG4();
    }

    /// <summary>
    /// Declared here without a body and implemented in the other Cenas files. Because they are
    /// partial void, they take no access modifier and return nothing.
    /// </summary>
    static partial void RegistrarQuiz();
    static partial void RegistrarClassificacao();
    static partial void RegistrarPlataformas();
    static partial void RegistrarMG4();

    // ---- building blocks ---------------------------------------------------------------------

    static GameObject Objeto(string nome, Transform pai = null, float x = 0, float y = 0)
    {
        // The object is parented with worldPositionStays false, and then its world position is
        // set. As a result, x and y are world coordinates, not offsets from the parent, and a
        // child made without coordinates lands at the world origin.
        var g = new GameObject(nome);
        if (pai != null) g.transform.SetParent(pai, false);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>The "GameData" object that every scene has.</summary>
    static gameData DadosDoJogo() => Objeto("GameData").AddComponent<gameData>();

    /// <summary>
    /// The text starts as the given string, empty by default. The screen command prints it as "text
    /// name: ..." only while its object is active and the component is enabled.
    /// </summary>
    static Text Texto(string nome, Transform pai, string texto = "")
    {
        var t = Objeto(nome, pai).AddComponent<Text>();
        t.text = texto;
        return t;
    }

    /// <summary>
    /// The image starts without a sprite. The screen command lists an image only once its
    /// overrideSprite is non-null.
    /// </summary>
    static Image Imagem(string nome, Transform pai, float x = 0, float y = 0)
    {
        var i = Objeto(nome, pai, x, y).AddComponent<Image>();
        return i;
    }

    /// <summary>A button with its image, its label as a child Text, and the listener that the inspector would set.</summary>
    static Button Botao(string nome, Transform pai, UnityAction acao = null, string rotulo = "")
    {
        var g = Objeto(nome, pai);
        // The button's Image sits on the same object as the Button, and later code reaches it
        // through the button's image property (the sound toggle and the quiz foods).
        g.AddComponent<Image>();
        var b = g.AddComponent<Button>();
        // The label is a child named after the button plus "Texto". A click by the button's name
        // therefore finds the Button, and screen lists the label as a separate text line.
        Texto(nome + "Texto", g.transform, rotulo);
        // With no action, the button is still built and clickable but runs no listener. The phase
        // buttons and the Comecar button are built this way.
        if (acao != null) b.onClick.AddListener(acao);
        return b;
    }

    /// <summary>
    /// The range defaults to 0..1. The platform meters pass -100..100 and the quiz counter passes
    /// 0..10.
    /// </summary>
    static Slider Barra(string nome, Transform pai, float min = 0, float max = 1)
    {
        var s = Objeto(nome, pai).AddComponent<Slider>();
        s.minValue = min;
        s.maxValue = max;
        return s;
    }

    /// <summary>
    /// Sprites and clips carry only a name, and that name is what the screen command prints for
    /// images and audio.
    /// </summary>
    static Sprite Figura(string nome) => new Sprite { name = nome };
    static AudioClip Som(string nome, float duracao = 1f) => new AudioClip { name = nome, length = duracao };

    /// <summary>
    /// Adds a looping 120-second clip to the given object. The screen command reports it by clip
    /// name while it is playing.
    /// </summary>
    static AudioSource Musica(GameObject g, string clipe)
    {
        var a = g.AddComponent<AudioSource>();
        a.clip = Som(clipe, 120f);
        a.loop = true;
        return a;
    }

    // ---- nivel, fases, menu, final, GameOver --------------------------------------------------

    static void RegistrarMenus()
    {
        EngineLoop.RegisterScene("nivel", () =>
        {
            DadosDoJogo();
            Objeto("CheackPoint").AddComponent<CheackPoint>();
        });

        EngineLoop.RegisterScene("fases", () =>
        {
            DadosDoJogo();
            var cp = Objeto("CheackPoint").AddComponent<CheackPoint>();
            var fases = Objeto("Fases").AddComponent<Controle_fases>();
            fases.CheackPoint = cp;
            // Only the first of the four phase buttons starts interactable: i == 1 is true for
            // Fase1 and false for Fase2 to Fase4, which screen shows with "(not interactable)".
            for (int i = 1; i <= 4; i++) Botao("Fase" + i, fases.transform, null, "Fase " + i).interactable = i == 1;
            Botao("Menu", fases.transform, null, "Menu");
        });

        EngineLoop.RegisterScene("menu", () =>
        {
            DadosDoJogo();
            var musica = Objeto("Musica");
            Musica(musica, "musica_menu");
            // ControlaSom shares the music object with its AudioSource.
            var som = musica.AddComponent<ControlaSom>();
            som.ligado = Figura("som_ligado");
            som.desligado = Figura("som_desligado");
            // The Som button has no parent, so it is a root object. Its click runs som.testa_som,
            // and its image starts with the "on" sprite.
            som.botao = Botao("Som", null, som.testa_som);
            som.botao.image.sprite = som.ligado;
            Objeto("Teste").AddComponent<teste>();
        });

        EngineLoop.RegisterScene("final", () =>
        {
            DadosDoJogo();
            Texto("Titulo", null, "Parabéns! Você concluiu o jogo!");
        });

        EngineLoop.RegisterScene("GameOver", () =>
        {
            DadosDoJogo();
            var g = Objeto("GameOver");
            // The 3-second game_over clip sits on the same object as GameOverAudio.
            var a = g.AddComponent<AudioSource>();
            a.clip = Som("game_over", 3f);
            g.AddComponent<GameOverAudio>();
            Texto("Titulo", null, "Fim de jogo");
        });
    }
}
