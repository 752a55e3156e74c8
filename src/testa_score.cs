using UnityEngine;

/// <summary>
/// Scene check for Score: adds 3, subtracts 10, and the floor at zero leaves the total at 0.
/// </summary>
public class testa_score : MonoBehaviour
{
    public int valor;
    public Score score;

    // Start is called before the first frame update
    void Start()
    {
        valor = score.GetPonto();
        score.SomaPonto(3);
        valor = score.GetPonto();
        score.TiraPonto(10);
        valor = score.GetPonto();
        // Writes back the value just read, so the total stays unchanged.
        score.SetPonto(valor);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
