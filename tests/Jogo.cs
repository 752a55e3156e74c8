// Test helper: starts the program afresh in a scene and runs the host's commands, as a player would.
using System.IO;
using UnityEngine.PlayerLoop;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Jogo
{
    static bool registrado;

    /// <summary>The progress file that the stage select makes and each platform's end marks.</summary>
    public static string Progresso => Path.Combine(UnityEngine.Application.streamingAssetsPath, "].csv");

    /// <summary>A fresh start of the program in that scene (loaded, and its first frame run), logged out, with the random draws seeded.</summary>
    public static void Inicia(string cena, int semente = 7)
    {
        if (!registrado) { Cenas.Registrar(); registrado = true; }
        EngineLoop.Reset();
        DataBaseManagement.Logout();
        UnityEngine.Random.InitState(semente);
        Roda("load " + cena);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Roda(params string[] comandos)
    {
        var saida = new StringWriter();
        foreach (var c in comandos) Comandos.Executar(c, saida);
        return saida.ToString();
    }

    public static string Tela() => Roda("screen");
}
