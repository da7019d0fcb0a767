/*
 * Resets the shared counters on each scene start, switches scenes by key or after a splash delay,
 * and creates variable rows whose child names CajasDeTexto parses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UIController : MonoBehaviour
{
    public GameObject item;
    GameObject clonItem;
    public GameObject panelVariables;
    public GameObject panelVars;

    
    void Start()
    {

     General.numTraza=0;
     General.numVar=0;
     if (SceneManager.GetActiveScene().name=="Splash"){
        // Only in the Splash scene; CambiarEscena loads Trazas after three seconds.
        Invoke(nameof(CambiarEscena), 3.0f);
        }
    }

    void CambiarEscena(){

        SceneManager.LoadScene("Trazas");
    }

    // Update is called once per frame
    void Update()
    {

         if (Input.GetKeyDown(KeyCode.Escape))

        {
            SceneManager.LoadScene("Arquitectura");
        }

          if (Input.GetKeyDown(KeyCode.F10))

        {
            SceneManager.LoadScene("POO");
        }



    }

    public void Salir()
    {
        Application.Quit();
    }

    public void Reiniciar()
    {
        // Reloading runs Start again, which zeroes both counters.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Duplicar()
    {
        clonItem = Instantiate(item, item.transform.position, Quaternion.identity);

        clonItem.name = "Variable_" + General.numVar;
        // var_n and value_n sit two levels down; the suffix is the index CajasDeTexto splits off,
        // e.g. the first clone gets var_0.
        clonItem.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).name = "var_" + General.numVar;
        clonItem.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).name = "value_" + General.numVar;
        General.numVar++;
        clonItem.SetActive(true);
        clonItem.transform.SetParent(panelVariables.transform);
    }

    


}
