using UnityEngine;
using System.IO;


/// <summary>
/// Stores stage progress as five comma-separated flags, '0' locked and '1' cleared; the stage
/// buttons are unlocked from the count of '1's.
/// </summary>
public class CheackPoint : MonoBehaviour
{
    private string filepath;
    
    void Awake(){
        filepath = Application.streamingAssetsPath + "/].csv";      
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("nivel")){
            Debug.Log("TRUE");
            // Entering the "nivel" scene always resets progress to all zeros.
            createFile();
        }
        
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    public void createFile(){

        

        
        // Deleting first means stale progress is never kept; AppendAllText would otherwise add to
        // the old text.
        if(File.Exists(filepath)){
            File.Delete(filepath);
            File.Create(filepath).Dispose();
            File.AppendAllText(filepath, "0,0,0,0,0" );
            
        }else{
             Debug.Log("oi");
            File.AppendAllText(filepath, "0,0,0,0,0" );
        
            Debug.Log("xau");
        }
        
        
        
       
    }
    /// <summary>
    /// Marks field id_fase (counting from 1) as '1'. From "1,0,0,0,0" with id_fase 1 the file stays
    /// "1,0,0,0,0", and with id_fase 2 it becomes "1,1,0,0,0". An id_fase of zero, negative or above
    /// the field count leaves the file unchanged.
    /// </summary>
    public void editFile(int id_fase){
        string aux = File.ReadAllText(filepath);
        Debug.Log("aux :" + aux);
        char[] caracteres = aux.ToCharArray();
        
        aux = string.Empty;
        int j=0;
        // Commas are copied through unchanged, so the separator layout is kept.
        for(int i=0;i<caracteres.Length;i++){

            if(!caracteres[i].Equals(',')){
                
                j++;
                
                 if(j == id_fase) {
                      caracteres[i] = '1';
                        Debug.Log("J:" + j);
                 }
                 
             }
             
      
             aux += caracteres[i];


             Debug.Log("aux:" + aux);
        }
     
        File.WriteAllText(filepath,aux);
    }
    public string readFile(){
        
        return File.ReadAllText(filepath);
    }

    public bool ExisteArquivo()
    {
        return File.Exists(filepath);
    }
}
