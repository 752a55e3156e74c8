// The classification minigame's scenes: escolha_basico_1 to escolha_basico_4, all of the basic cycle.
using UnityEngine;
using UnityEngine.PlayerLoop;

public static partial class Cenas
{
    static partial void RegistrarClassificacao()
    {
        // All four scene names share one builder. escolha_basico_2 to escolha_basico_4 therefore
        // build the same scene as escolha_basico_1, with ciclo_atual fixed at 1.
        for (int i = 1; i <= 4; i++) EngineLoop.RegisterScene("escolha_basico_" + i, EscolhaBasico);
    }

    static void EscolhaBasico()
    {
        DadosDoJogo();
        var gerenciador = Objeto("Gerenciador").AddComponent<Gerenciador>();
        // Gerenciador's Awake passes ciclo_atual.ToString(), here "1", to Find_ciclo and copies
        // that row's fields before drawing the foods.
        gerenciador.ciclo_atual = 1;
        // The reader must be a child of Gerenciador, because Awake fetches it with
        // GetComponentInChildren. It loads the ciclos resource on the first Find_ciclo call.
        Objeto("LeCiclosCSV", gerenciador.transform).AddComponent<LeCiclosCSV>();
        var score = Objeto("Score").AddComponent<Score>();
        Objeto("testa_score").AddComponent<testa_score>().score = score;

        // The prefabs stay outside the scene. This TelaInicio prefab is the template that both
        // feedback screens point back to, and it is cloned at the end.
        var inicio = EngineLoop.Prefab("TelaInicio");
        // Cronometro and TelaInicio share the prefab's root object, and the countdown text is a
        // child of it.
        inicio.AddComponent<Cronometro>().contador = Texto("Contador", inicio.transform);
        var pergunta = inicio.AddComponent<TelaInicio>();
        pergunta.descricao_alimento = Texto("Descricao", inicio.transform);
        pergunta.alimento = Objeto("Alimento", inicio.transform);
        pergunta.alimento.AddComponent<SpriteRenderer>();
        // The three answer buttons call the prefab's TelaInicio methods, one per processing level.
        Botao("InNatura", inicio.transform, pergunta.RespondeInNatura, "in natura");
        Botao("Processado", inicio.transform, pergunta.RespondeProcessado, "processado");
        Botao("Ultraprocessado", inicio.transform, pergunta.RespondeUltraprocessado, "ultraprocessado");
        var inventario = EngineLoop.Prefab("TelaInventario");
        inventario.AddComponent<TelaInventario>().textoChave = Texto("TextoChave", inventario.transform);

        // The right-answer and wrong-answer screens are built field for field alike. Both point to
        // the TelaInicio prefab and the inventory prefab.
        var acerto = EngineLoop.Prefab("TelaAcerto").AddComponent<ControleAcerto>();
        acerto.TelaInicio = inicio;
        acerto.telaInventario = inventario;
        acerto.slider = Barra("Chave", acerto.transform);
        acerto.descricao_alimento = Texto("Descricao", acerto.transform);
        acerto.texto_resposta = Texto("Resposta", acerto.transform);
        acerto.pontos = Texto("Pontos", acerto.transform);
        acerto.numero_alimentos = Texto("NumeroAlimentos", acerto.transform);
        acerto.alimento = Objeto("Alimento", acerto.transform);
        acerto.alimento.AddComponent<SpriteRenderer>();
        Botao("Continua", acerto.transform, acerto.Continua, "Continuar");

        var erro = EngineLoop.Prefab("TelaErro").AddComponent<ControleErro>();
        erro.TelaInicio = inicio;
        erro.telaInventario = inventario;
        erro.slider = Barra("Chave", erro.transform);
        erro.descricao_alimento = Texto("Descricao", erro.transform);
        erro.texto_resposta = Texto("Resposta", erro.transform);
        erro.pontos = Texto("Pontos", erro.transform);
        erro.numero_alimentos = Texto("NumeroAlimentos", erro.transform);
        // Only the wrong-answer screen has the PerdePonto text.
        erro.perde_ponto = Texto("PerdePonto", erro.transform);
        erro.alimento = Objeto("Alimento", erro.transform);
        erro.alimento.AddComponent<SpriteRenderer>();
        Botao("Continua", erro.transform, erro.Continua, "Continuar");

        // Wired last because both screens must exist first. The links are set on the prefab before
        // it is cloned below.
        pergunta.TelaAcerto = acerto.gameObject;
        pergunta.TelaErro = erro.gameObject;
        // The scene's own copy of the prefab asks the first food.
        Object.Instantiate(inicio).name = "TelaInicio";
    }
}
