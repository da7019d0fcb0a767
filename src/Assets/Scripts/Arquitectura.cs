/*
 * Reveals the objects in lista one per Space press, in array order, and hides earlier groups at
 * fixed steps; Escape returns to the Trazas scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Arquitectura : MonoBehaviour
{
    public GameObject[] lista;
    private int contador;
    // Start is called before the first frame update
    void Start()
    {
        // Starts one below the first index so the first press shows lista[0].
        contador = -1;
    }

    // Update is called once per frame
    void Update()
    {

        // The bound stops at the last element, so further presses do nothing.
        if (Input.GetKeyDown(KeyCode.Space) && contador < lista.Length - 1)
        {
            contador++;
            lista[contador].SetActive(true);
            if (contador == 8)
            {
                lista[4].SetActive(false);
                lista[5].SetActive(false);
                lista[6].SetActive(false);
                lista[7].SetActive(false);
            }

            if (contador == 13)
            {
                lista[10].SetActive(false);
                lista[11].SetActive(false);
                lista[12].SetActive(false);
            }


        }

        if (Input.GetKeyDown(KeyCode.Escape))

        {
            SceneManager.LoadScene("Trazas");
        }

    }
}
