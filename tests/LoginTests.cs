using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine.PlayerLoop;
using Xunit;

public class LoginTests
{
    /// <summary>Starts the data server stand-in on a free port of this machine and points the game at it.</summary>
    static string Servidor()
    {
        var livre = new TcpListener(IPAddress.Loopback, 0);
        livre.Start();
        int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
        livre.Stop();
        string arquivo = Path.GetTempFileName();
        new Thread(() => ServidorDeDados.Main(new[] { porta.ToString(), arquivo })) { IsBackground = true }.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + porta);
        return arquivo;
    }

    /// <summary>Logs in, answers the quiz's ten questions and waits until its performance screen can be left.</summary>
    static void JogaQuizLogado()
    {
        Jogo.Inicia("menu");
        Jogo.Roda("login Ana ana@escola.example 42 João Silva 10", "load minigame2");
        for (int i = 0; i < 10; i++) Jogo.Roda("wait 0.1", "click Alimento1", "wait 0.1", "click Continuar");
        Jogo.Roda("wait 10.5");
    }

    [Fact]
    public void LogadoOQuizEnviaCadaRespostaAoServidorDeDados()
    {
        string arquivo = Servidor();
        try
        {
            JogaQuizLogado();
            Jogo.Roda("click Sair", "wait 0.1");

            // The rows are posted without waiting for the answers, so they arrive after the frame.
            for (int i = 0; i < 50 && File.ReadAllLines(arquivo).Length < 10; i++) Thread.Sleep(100);
            var linhas = File.ReadAllLines(arquivo);
            Assert.Equal(10, linhas.Length);
            Assert.Contains("saveTODBmg2.php id=42 nome=João Silva idade=10 fase=2 nivel=1 ", linhas[0]);
            Assert.Contains(" pergunta=Escolha o alimento ", linhas[9]);
            Assert.Empty(EngineLoop.Errors);
        }
        finally { Environment.SetEnvironmentVariable("GAME_SERVER_URL", null); }
    }

    [Fact]
    public void LogadoOFimDoQuizNaoEsperaAsRespostasDoServidor()
    {
        // A server that takes the connections and never answers.
        var mudo = new TcpListener(IPAddress.Loopback, 0);
        mudo.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + ((IPEndPoint)mudo.LocalEndpoint).Port);
        try
        {
            JogaQuizLogado();
            var relogio = System.Diagnostics.Stopwatch.StartNew();
            Jogo.Roda("click Sair");
            Assert.True(relogio.Elapsed.TotalSeconds < 2, relogio.Elapsed.ToString());
            Jogo.Roda("wait 0.1");
            Assert.Equal("menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

            // The platform's log, when its third ultra-processed food ends the phase.
            var dados = UnityEngine.GameObject.Find("GameData").GetComponent<gameData>();
            dados.setListaAlimentos(new() { 3 }, new() { 3 }, new() { 3 });
            dados.geral.fase = 1;
            // The progress file that the stage select makes before any platform.
            File.WriteAllText(Jogo.Progresso, "0,0,0,0,0");
            Jogo.Roda("load plat1", "key Space", "wait 8", "touch Player Alimento(Clone)", "touch Player Alimento(Clone)");
            relogio.Restart();
            Jogo.Roda("touch Player Alimento(Clone)");
            Assert.True(relogio.Elapsed.TotalSeconds < 2, relogio.Elapsed.ToString());
            Assert.NotNull(UnityEngine.GameObject.Find("PlatFeedBack"));
            Assert.Empty(EngineLoop.Errors);
        }
        finally { Environment.SetEnvironmentVariable("GAME_SERVER_URL", null); mudo.Stop(); }
    }
}
