using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The sheet under one answer slot: coloured by the processing (np) of the food on its place, white
/// while it is empty.
/// </summary>
public class sheetScript : MonoBehaviour
{
    public Color[] corContorno = { Color.green, Color.yellow, Color.red };
    private Image imagem;

    void Awake()
    {
        imagem = GetComponent<Image>();
    }

    public void updateColor()
    {
        imagem.color = Color.white;
        foreach (UIElementDragger slot in FindObjectsOfType<UIElementDragger>())
        {
            if (!slot.emptySlot && slot.transform.position == transform.position)
            {
                imagem.color = corContorno[AlimentoInfo.valueOf(slot.item).np];
            }
        }
    }
}
