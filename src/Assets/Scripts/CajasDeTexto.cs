/*
 * Handlers for input fields whose names end in _n. One copies the field's text into a label of the
 * variables panel. The other appends a numbered trace row to the traces panel, cloned from the
 * previous row so earlier values carry forward. Both panels are found by tag in Awake, and the
 * trace count is shared through General.
 */
using UnityEngine;
using UnityEngine.UI;

public class CajasDeTexto : MonoBehaviour
{
    GameObject panelVars;
    GameObject panelTrazas;

    public GameObject traza;

    GameObject trazaPrevious;
    GameObject trazaClon;


    void Awake()
    {
        panelVars = GameObject.FindGameObjectWithTag("PanelVars");
        panelTrazas = GameObject.FindGameObjectWithTag("PanelTrazas");
    }

    public void EditarVar()
    {
        // Relies on names like var_3 set by UIController.Duplicar; val[1] is the index.
        string[] val = gameObject.name.Split('_');
        Debug.Log(val[1]);
        panelVars.transform.GetChild(int.Parse(val[1])).GetComponent<Text>().text = gameObject.GetComponent<InputField>().text;
    }

    public void EditarValue()
    {
        string[] val = gameObject.name.Split('_');
        Debug.Log(val[1]);
        // Slot 0 of a row holds its number, so value_2 fills child 3.
        int num = int.Parse(val[1]) + 1;
        if (General.numTraza == 0)
        {
            trazaClon = Instantiate(traza, traza.transform.position, Quaternion.identity);
        }
        else
        {
            trazaPrevious = panelTrazas.transform.GetChild(General.numTraza).gameObject;
            trazaClon = Instantiate(trazaPrevious, traza.transform.position, Quaternion.identity);
        }

        General.numTraza++;
        trazaClon.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = General.numTraza.ToString();
        trazaClon.transform.GetChild(num).gameObject.SetActive(true);
        trazaClon.transform.GetChild(num).transform.GetChild(0).GetComponent<Text>().text = gameObject.GetComponent<InputField>().text;
        trazaClon.SetActive(true);
        trazaClon.transform.SetParent(panelTrazas.transform);
        trazaClon.transform.localScale = new Vector3(1, 1, 1);




    }

}
