/// <summary>
/// The teacher logged in (DataBaseManagement.Login).
/// </summary>
public class Responsavel
{
    public string nome;
    public string email;

    public Responsavel(string nome, string email)
    {
        this.nome = nome;
        this.email = email;
    }
}

public class Escola
{
    public string id;
    public string nome;
    public string estado;
    public string cidade;

    public Escola(string id, string nome, string estado, string cidade)
    {
        this.id = id;
        this.nome = nome;
        this.estado = estado;
        this.cidade = cidade;
    }
}

public class Turma
{
}

/// <summary>
/// The pupil selected at login; Log, LogPlat1 and gameData.setGeral read it.
/// </summary>
public class Jogador
{
    public string id;
    public string nome;
    public string sobrenome;
    public int idade;

    public Jogador(string id, string nome, string sobrenome, int idade)
    {
        this.id = id;
        this.nome = nome;
        this.sobrenome = sobrenome;
        this.idade = idade;
    }
}
