/*
 * Unlocks level-select buttons from saved checkpoint progress and wires each button to load a
 * scene. Awake gathers the buttons. Start then counts the '1' flags in the text that CheackPoint
 * reads and makes that many of the first buttons clickable, up to four. The fifth button returns
 * to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.PlayerLoop;
using UnityEngine.Events;

public class Controle_fases : MonoBehaviour
{

    public Button[] btao;
    public CheackPoint CheackPoint;

    void Awake()
    {


        // Passing true includes inactive children. The array follows hierarchy order, so index 0
        // must be the first level button and index 4 the menu button.
        btao = GetComponentsInChildren<Button>(true);


    }

    // Start is called before the first frame update
    void Start()
    {

        int salvo = analisaCheackPoints();
        Debug.Log("salvo :" + salvo);
        if (salvo >= 1)
        {
            btao[0].interactable = true;
            
        }
        if (salvo >= 2)
        {
            btao[1].interactable = true;
        }
        if (salvo >= 3)
        {
            btao[2].interactable = true;
        }
        if (salvo >= 4)
        {
            btao[3].interactable = true;
        }


        btao[0].onClick.AddListener(() => click("escolha_basico_1"));
        btao[1].onClick.AddListener(() => click("escolha_basico_2"));
        btao[2].onClick.AddListener(() => click("escolha_basico_3"));
        btao[3].onClick.AddListener(() => click("escolha_basico_4"));
        btao[4].onClick.AddListener(() => click("menu"));


    }

    // Update is called once per frame
    void Update()
    {

    }
    void click(string nome)
    {

        SceneManager.LoadScene(nome);

    }
    int analisaCheackPoints()
    {
        // Every '1' in the text is counted, wherever it sits, so "1,0,1,0,0" yields 2 and unlocks
        // buttons 0 and 1.
        string aux = CheackPoint.readFile();
        char[] caracteres = aux.ToCharArray();
        
        int salvo = 0;
        for(int i=0;i<caracteres.Length;i++){

            if(caracteres[i].Equals('1')){
                
               salvo++;
                
                 
             }
        }
        return salvo;
    }
}
