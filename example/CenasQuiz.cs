// The quiz scene "minigame2": GerenciadorMG2 with its four screens, the slider canvas and the sounds.
using UnityEngine;
using UnityEngine.PlayerLoop;

public static partial class Cenas
{
    static partial void RegistrarQuiz()
    {
        EngineLoop.RegisterScene("minigame2", () =>
        {
            // The GameData object is also handed to GerenciadorMG2 as GOdados.
            var dados = DadosDoJogo();
            var g = Objeto("GerenciadorMG2");
            var mg2 = g.AddComponent<GerenciadorMG2>();
            // Log and both readers sit on the manager's object. The foods themselves come from
            // AlimentoInfo, and LeAlimentosCSV only has to be found.
            g.AddComponent<Log>();
            g.AddComponent<LeAlimentosCSV>();
            g.AddComponent<LeCiclosCSV>();
            mg2.GOdados = dados.gameObject;
            mg2.nivel = 1;
            mg2.coin = Som("coin");
            mg2.shock = Som("shock");
            // A root Som object with an AudioSource but no clip.
            Objeto("Som").AddComponent<AudioSource>();

            var pergunta = Objeto("TelaPergunta").AddComponent<TelaPergunta>();
            pergunta.textoPergunta = Texto("TextoPergunta", pergunta.transform);
            pergunta.textoAlimento1 = Texto("TextoAlimento1", pergunta.transform);
            pergunta.textoAlimento2 = Texto("TextoAlimento2", pergunta.transform);
            // The food pictures are the buttons' images, so clicking Alimento1 or Alimento2 calls
            // EscolheAlimento1 or EscolheAlimento2.
            pergunta.imagem1 = Botao("Alimento1", pergunta.transform, pergunta.EscolheAlimento1).image;
            pergunta.imagem2 = Botao("Alimento2", pergunta.transform, pergunta.EscolheAlimento2).image;
            // Each of the four screens is handed to the manager as its canvas object.
            mg2.canvasTelaPergunta = pergunta.gameObject;

            var resposta = Objeto("TelaResposta").AddComponent<TelaResposta>();
            resposta.textoResultado = Texto("TextoResultado", resposta.transform);
            resposta.textoResposta = Texto("TextoResposta", resposta.transform);
            Botao("Continuar", resposta.transform, resposta.Continua, "Continuar");
            mg2.canvasTelaResposta = resposta.gameObject;

            var inventario = Objeto("TelaInventario").AddComponent<TelaInventario>();
            inventario.textoChave = Texto("TextoChave", inventario.transform);
            mg2.canvasTelaInventario = inventario.gameObject;
            // The inventory is passed both as its object and as its component.
            mg2.telaInventario = inventario;

            var feedback = Objeto("TelaFeedback").AddComponent<TelaFeedback>();
            feedback.textoAcertos = Texto("TextoAcertos", feedback.transform);
            feedback.textoErros = Texto("TextoErros", feedback.transform);
            feedback.textoPontos = Texto("TextoPontos", feedback.transform);
            feedback.textoTempo = Texto("TextoTempo", feedback.transform);
            Botao("Sair", feedback.transform, feedback.Sair, "Sair");
            mg2.canvasTelaFeedback = feedback.gameObject;

            var slider = Objeto("CanvasSlider").AddComponent<ControleSlider>();
            // The counter slider runs from 0 to 10, with TextoQtd beside it.
            slider.sliderContador = Barra("SliderContador", slider.transform, 0, 10);
            slider.TextoQtd = Texto("TextoQtd", slider.transform);
            mg2.canvasSlider = slider.gameObject;
        });
    }
}
