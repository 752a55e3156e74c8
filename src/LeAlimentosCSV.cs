using UnityEngine;

/// <summary>
/// GerenciadorMG2 finds this component; the foods themselves are read by AlimentoInfo.
/// </summary>
public class LeAlimentosCSV : MonoBehaviour
{
}
