// The host: does the engine's part of starting the game. It builds the scenes from the game's classes
// (Cenas) and runs frames on the commands typed on standard input (Comandos).
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Cenas.Registrar();
        Comandos.Executar("load " + (args.Length > 0 ? args[0] : "menu"), Console.Out);
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            if (!Comandos.Executar(linha, Console.Out)) break;
        }
        UnityEngine.Networking.GameServer.WaitPosts();
    }
}
