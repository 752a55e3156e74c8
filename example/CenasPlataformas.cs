// The platform phases plat1 to plat5 and their tutorial.
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;

public static partial class Cenas
{
    // Per phase 1 to 5, as the inspector of each scene's Player1 and LogPlat1 would hold them.
    static readonly int[] platMinIn = { 3, 4, 5, 6, 6 }, platMinPro = { 1, 2, 2, 3, 3 }, platMaxUltra = { 3, 3, 3, 2, 2 };
    /// <summary>
    /// Seconds per phase. This array and the ones above are read at index fase - 1. Phase 3, for
    /// example, asks for 5 in natura and 2 processed, ends in failure at 3 ultra-processed, and
    /// lasts 70 s.
    /// </summary>
    static readonly float[] platTempo = { 90, 80, 70, 60, 60 };

    static partial void RegistrarPlataformas()
    {
        for (int f = 1; f <= 5; f++)
        {
            // A copy of the loop variable, so that each lambda captures its own phase. The for
            // variable is shared by all iterations and is 6 once the loop ends.
            int fase = f;
            EngineLoop.RegisterScene("plat" + fase, () => CenaPlataforma(fase));
        }

        EngineLoop.RegisterScene("tutorial", () =>
        {
            DadosDoJogo();
            var player = Objeto("PlayerTutorial", null, 0, -3);
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<BoxCollider2D>();
            player.AddComponent<PlayerPlatTutorial>();
            player.AddComponent<Colisao1>();
            var comida = ComidaPlat(Objeto("Alimento", null, 1, -3));
            // item 1 is the food with id 1, which is index 0 of AlimentoInfo.
            comida.item = 1;
            comida.gameObject.AddComponent<Foodra>();
        });
    }

    static void CenaPlataforma(int fase)
    {
        DadosDoJogo();
        // ObjetosPlataforma groups the platform, so PlatFeedBackControl receives it as one object.
        var objetos = Objeto("ObjetosPlataforma");
        var plataforma = Objeto("Plataforma", objetos.transform, 0, -4);
        plataforma.AddComponent<BoxCollider2D>();

        // LogPlat1 holds the running timer. Player1 subtracts deltaTime from log.cronometro each
        // frame and ends the phase failed once it reaches 0.
        var log = Objeto("LogPlat1").AddComponent<LogPlat1>();
        log.cronometro = platTempo[fase - 1];

        var player = Objeto("Player", null, 0, -3);
        player.tag = "Player";
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        // Player1's Awake finds the object named GameData that DadosDoJogo made, copies fase into
        // it, and gives log four meters.
        var p1 = player.AddComponent<Player1>();
        p1.fase = fase;
        // Phase 1 reads index 0: minIn 3, minPro 1 and maxUltra 3. Player1 passes the phase at 3
        // in natura and 1 processed, and fails it at 3 ultra-processed.
        p1.minIn = platMinIn[fase - 1];
        p1.minPro = platMinPro[fase - 1];
        p1.maxUltra = platMaxUltra[fase - 1];
        p1.intervaloToWin = 60;
        p1.percentualColetaAlimentosToWin = 0.5f;
        p1.log = log;
        // Hidden with the player until the objective is dismissed, so it counts with Player1.
        var cronometro = Objeto("Cronometro", player.transform).AddComponent<Cronometro>();
        cronometro.contador = Texto("Tempo", cronometro.transform);
        // The displayed countdown starts at the same value as log.cronometro, for example 90 s in
        // phase 1.
        cronometro.timeLeft = log.cronometro;

        // Both spawners reference this one food prefab. It is built by ComidaPlat and given
        // EliminaObjeto.
        var alimento = ComidaPlat(EngineLoop.Prefab("Alimento"));
        alimento.gameObject.AddComponent<EliminaObjeto>();
        var agua = Pegavel<Agua>("Agua");
        // The water component points to its own object.
        agua.agua = agua.gameObject;
        var sal = Pegavel<Sal>("Sal");
        var acucar = Pegavel<Acucar>("Acucar");

        var bruxa = Objeto("Bruxa", null, -5, 4);
        bruxa.tag = "Bruxa";
        var ib = bruxa.AddComponent<InstanciadorBruxa>();
        ib.log = log;
        ib.alimento = alimento;
        ib.refAgua = agua;
        ib.refSal = sal;
        ib.refAcucar = acucar;
        // Only the witch spawner gets the sedentary pickup. Player1 logs that pickup as -4 and
        // lowers the Kcal meter.
        ib.refSedentario = Pegavel<Sedentario>("Sedentario");

        var mago = Objeto("Mago", null, 5, 4);
        mago.tag = "Mago";
        var im = mago.AddComponent<InstanciadorMago>();
        im.log = log;
        im.alimento = alimento;
        im.refAgua = agua;
        im.refSal = sal;
        im.refAcucar = acucar;

        var objetivo = Objeto("ObjetivoDaFase").AddComponent<ObjetivoDaFase>();
        // Built from the phase's numbers. In phase 1 it reads "Colete 3 in natura e 1 processados,
        // e menos de 3 ultraprocessados."
        Texto("Objetivo", objetivo.transform, "Colete " + p1.minIn + " in natura e " + p1.minPro + " processados, e menos de "
            + p1.maxUltra + " ultraprocessados. Espaço para começar.");
        // The start button has no listener.
        objetivo.b = Botao("Comecar", objetivo.transform, null, "Começar");

        var cp = Objeto("CheackPoint").AddComponent<CheackPoint>();

        // The feedback object is built inactive. Player1's FimDeFase activates it, and per
        // Player1's comment this saves the log and shows the end screens.
        var feedBack = Objeto("PlatFeedBack");
        feedBack.AddComponent<AudioSource>();
        var fc = feedBack.AddComponent<PlatFeedBackControl>();
        fc.GOInventario = Objeto("Inventario", feedBack.transform);
        fc.GODesempenho = Objeto("Desempenho", feedBack.transform);
        fc.GOGameOver = Objeto("FimDeJogo", feedBack.transform);
        // The game-over panel stays hidden even when the feedback object is activated.
        fc.GOGameOver.SetActive(false);
        fc.GOObjetosPlataforma = objetos;
        fc.plataforma = plataforma;
        fc.instanciadorAstutor = im;
        fc.instanciadorBruxa = ib;
        fc.player = p1;
        fc.log = log;
        fc.cp = cp;
        fc.txtTitulo = Texto("Titulo", fc.GOInventario.transform);
        // Index 0 is the happy character and index 1 the sad one.
        fc.personagen = new[] { Imagem("Feliz", fc.GOInventario.transform), Imagem("Triste", fc.GOInventario.transform) };
        fc.personagen[0].sprite = Figura("personagem_feliz");
        fc.personagen[1].sprite = Figura("personagem_triste");
        fc.botaoSairInv = Botao("SairInventario", fc.GOInventario.transform, null, "Continuar");
        fc.txtPlataforma = Texto("TituloDesempenho", fc.GODesempenho.transform);
        fc.infotxt = Texto("Info", fc.GODesempenho.transform);
        fc.botaoIrParaMenu = Botao("IrParaMenu", fc.GODesempenho.transform, null, "Menu");
        // Start reads this button's label while both panels are hidden, so it stays outside them.
        fc.botaoSairDesempenho = Botao("SairDesempenho", feedBack.transform);
        fc.audioClipPalmas = Som("palmas", 3f);
        fc.audioClipGrilo = Som("grilo", 3f);
        feedBack.SetActive(false);
        // Player1 keeps this object and activates it when the phase ends, whether passed or
        // failed.
        p1.platFeedBack = feedBack;

        var camera = Objeto("Camera");
        // The camera follows the player's transform and carries the platform music.
        camera.AddComponent<CameraFollow>().player = player.transform;
        Musica(camera, "musica_plataforma");

        var d = Objeto("Diabete", null, -8, -3).AddComponent<diabete>();
        // The diabete object receives the player and a SpriteRenderer of its own.
        d.p1 = p1;
        d.mySR = d.gameObject.AddComponent<SpriteRenderer>();

        // One meter per entry of log.medidores, in the same order Kcal, Hidra, PA, Glic. Each
        // pickup moves a meter by 10, so ten waters take Hidra from 0 to 100, the top of the
        // -100..100 range.
        foreach (var nome in new[] { "Kcal", "Hidra", "PA", "Glic" })
        {
            var medidor = Barra("Medidor" + nome, null, -100, 100);
            medidor.gameObject.AddComponent<AtualizaSlider>();
            var alerta = Imagem("Alerta" + nome, medidor.transform);
            alerta.gameObject.AddComponent<AlertaVu>();
            var alarme = alerta.gameObject.AddComponent<AudioSource>();
            alarme.clip = Som("alarme");
            // Silent until played. The screen command lists audio only while it is playing.
            alarme.playOnAwake = false;
        }
    }

    /// <summary>A food: its name text, sprite, body, collider and a frame.</summary>
    static Alimento ComidaPlat(GameObject g)
    {
        var a = g.AddComponent<Alimento>();
        a.descricao = Texto("Descricao", g.transform);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<BoxCollider2D>();
        // The food's alimento field points to its own object.
        a.alimento = g;
        // The frame is a child SpriteRenderer.
        a.moldura = Objeto("Moldura", g.transform).AddComponent<SpriteRenderer>();
        return a;
    }

    /// <summary>A prefab that the player picks up: water, salt, sugar or sedentary.</summary>
    static T Pegavel<T>(string nome) where T : Component
    {
        // Each pickup is a prefab with a sprite, a collider and EliminaObjeto. T is the marker
        // that Player1 checks with GetComponent to choose a meter: Agua raises Hidra, Sal raises
        // PA, Acucar raises Glic, and Sedentario lowers Kcal.
        var g = EngineLoop.Prefab(nome);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<BoxCollider2D>();
        g.AddComponent<EliminaObjeto>();
        return g.AddComponent<T>();
    }
}
