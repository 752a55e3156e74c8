// The host's commands, one a line: each that acts on the game runs frames of 0.1 s.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PlayerLoop;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Comandos
{
    /// <summary>
    /// Every command that acts on the game advances time by 0.1 s per frame. wait divides by this
    /// value and rounds, so "wait 2.5" runs 25 frames and "wait 0.04" runs none.
    /// </summary>
    public const float Quadro = 0.1f;

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Executar(string linha, TextWriter saida)
    {
        // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps,
        // so "key   Space" gives two parts.
        string[] p = linha.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // A blank line does nothing and keeps the input loop running.
        if (p.Length == 0) return true;
        try
        {
            switch (p[0])
            {
                case "quit": return false;
                // Loading is followed by one frame.
                case "load": EngineLoop.LoadScene(p[1]); EngineLoop.Frame(Quadro); break;
                case "wait":
                    int quadros = (int)Math.Round(float.Parse(p[1], CultureInfo.InvariantCulture) / Quadro);
                    for (int i = 0; i < quadros; i++) EngineLoop.Frame(Quadro);
                    break;
                // Presses the key, runs one frame, then releases it without a frame. The release
                // is seen on the next command's frame.
                case "key": EngineLoop.KeyDown(Tecla(p[1])); EngineLoop.Frame(Quadro); EngineLoop.KeyUp(Tecla(p[1])); break;
                // hold and release split a key press across commands, for example "hold
                // LeftArrow", "wait 1", "release LeftArrow".
                case "hold": EngineLoop.KeyDown(Tecla(p[1])); EngineLoop.Frame(Quadro); break;
                case "release": EngineLoop.KeyUp(Tecla(p[1])); EngineLoop.Frame(Quadro); break;
                case "mouse":
                    EngineLoop.MouseMove(new Vector3(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture), 0));
                    EngineLoop.Frame(Quadro);
                    break;
                case "mousedown": EngineLoop.MouseButton(0, true); EngineLoop.Frame(Quadro); break;
                case "mouseup": EngineLoop.MouseButton(0, false); EngineLoop.Frame(Quadro); break;
                case "click":
                    // GameObject.Find sees only active objects, so a button in a hidden panel
                    // reports "não há botão ativo". The click itself runs inside the frame.
                    var botao = Achar(p[1])?.GetComponent<Button>();
                    if (botao == null) { saida.WriteLine("não há botão ativo " + p[1]); break; }
                    EngineLoop.Frame(Quadro, () => botao.OnPointerClick(new PointerEventData(EventSystem.current)));
                    break;
                case "slide":
                    var barra = Achar(p[1])?.GetComponent<Slider>();
                    if (barra == null) { saida.WriteLine("não há slider ativo " + p[1]); break; }
                    // The new slider value is set inside the frame and parsed with the invariant
                    // culture, so the decimal separator is a dot.
                    EngineLoop.Frame(Quadro, () => barra.value = float.Parse(p[2], CultureInfo.InvariantCulture));
                    break;
                case "touch":
                    GameObject a = Achar(p[1]), b = Achar(p[2]);
                    // Reports the first name that was not found.
                    if (a == null || b == null) { saida.WriteLine("não há objeto ativo " + (a == null ? p[1] : p[2])); break; }
                    EngineLoop.Frame(Quadro, () => EngineLoop.Contact(a, b));
                    break;
                case "spawn":
                    var prefab = EngineLoop.FindPrefab(p[1]);
                    if (prefab == null) { saida.WriteLine("não há prefab " + p[1]); break; }
                    // The prefab is instantiated inside the frame.
                    EngineLoop.Frame(Quadro, () => UnityEngine.Object.Instantiate(prefab));
                    break;
                case "login":
                    // Takes six arguments: the two login values, then the pupil's id, name,
                    // surname and age. A non-numeric age reaches the FormatException handler.
                    DataBaseManagement.Login(p[1], p[2]);
                    DataBaseManagement.jogador_selecionado = new Jogador(p[3], p[4], p[5], int.Parse(p[6]));
                    break;
                case "screen": Tela(saida); break;
                default: saida.WriteLine("comando desconhecido: " + p[0]); break;
            }
        }
        catch (IndexOutOfRangeException) { saida.WriteLine("faltam argumentos: " + linha); }
        catch (FormatException) { saida.WriteLine("argumento inválido: " + linha); }
        catch (ArgumentException) { saida.WriteLine("tecla desconhecida: " + linha); }
        // Errors are written to the output and the loop goes on; only quit returns false.
        return true;
    }

    /// <summary>
    /// Case is ignored, so "leftarrow" and "LeftArrow" both give KeyCode.LeftArrow. An unknown name
    /// throws ArgumentException.
    /// </summary>
    static KeyCode Tecla(string nome) => (KeyCode)Enum.Parse(typeof(KeyCode), nome, true);

    /// <summary>The first active object of the scene with that name.</summary>
    public static GameObject Achar(string nome) => GameObject.Find(nome);

    /// <summary>
    /// Prints the active scene's name, then one line for each listed component of every active
    /// object. A button with a label prints a "button" line for itself and a "text" line for its
    /// child.
    /// </summary>
    static void Tela(TextWriter saida)
    {
        saida.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (var g in EngineLoop.SceneObjects)
        {
            if (!g.activeInHierarchy) continue;
            var texto = g.GetComponent<Text>();
            // Newlines become " | ", so each text stays on one output line.
            if (texto != null && texto.enabled) saida.WriteLine("text " + g.name + ": " + texto.text.Replace("\n", " | "));
            var botao = g.GetComponent<Button>();
            if (botao != null) saida.WriteLine("button " + g.name + (botao.interactable ? "" : " (not interactable)"));
            var barra = g.GetComponent<Slider>();
            if (barra != null) saida.WriteLine("slider " + g.name + ": " + barra.value.ToString(CultureInfo.InvariantCulture));
            var imagem = g.GetComponent<Image>();
            if (imagem != null && imagem.enabled && imagem.overrideSprite != null) saida.WriteLine("image " + g.name + ": " + imagem.overrideSprite.name);
            var som = g.GetComponent<AudioSource>();
            // When the source has no clip but has a lastOneShot, the one-shot's name is printed;
            // otherwise the clip's name is printed. "(mute)" is added when the source is muted.
            if (som != null && som.isPlaying) saida.WriteLine("audio " + g.name + ": " + (som.lastOneShot != null && !som.clip ? som.lastOneShot.name : som.clip?.name) + (som.mute ? " (mute)" : ""));
        }
    }
}
