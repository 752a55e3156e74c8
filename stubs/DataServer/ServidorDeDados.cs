// Stand-in of the game's data server, which can't be had: listens on 127.0.0.1 at the port given, takes
// the form posts of Log and LogPlat1, appends each one's path and fields as a line to a file
// (second argument, default dados.txt), prints the line and answers "ok".
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

public static class ServidorDeDados
{
    public static void Main(string[] args)
    {
        int porta = args.Length > 0 ? int.Parse(args[0]) : 8080;
        string arquivo = args.Length > 1 ? args[1] : "dados.txt";
        var servidor = new HttpListener();
        servidor.Prefixes.Add("http://127.0.0.1:" + porta + "/");
        servidor.Start();
        Console.WriteLine("Servidor de dados em http://127.0.0.1:" + porta + "/, gravando em " + arquivo);
        while (true)
        {
            var contexto = servidor.GetContext();
            string corpo;
            using (var leitor = new StreamReader(contexto.Request.InputStream, Encoding.ASCII)) corpo = leitor.ReadToEnd();
            // The game sends some fields in ISO-8859-1 (names, foods, questions) and the rest in UTF-8 (ASCII text).
            var campos = HttpUtility.ParseQueryString(corpo, Encoding.Latin1);
            var linha = new StringBuilder(contexto.Request.Url.AbsolutePath);
            foreach (string chave in campos.AllKeys) linha.Append(' ').Append(chave).Append('=').Append(campos[chave]);
            File.AppendAllText(arquivo, linha + Environment.NewLine);
            Console.WriteLine(linha);
            var resposta = Encoding.UTF8.GetBytes("ok");
            contexto.Response.OutputStream.Write(resposta, 0, resposta.Length);
            contexto.Response.Close();
        }
    }
}
