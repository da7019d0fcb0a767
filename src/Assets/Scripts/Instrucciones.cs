/*
 * Steps an Animator through integer states. Space advances the shared counter, and Destruir hides
 * the current sprite in lista, advances, and hides compilar after the sentencia5 object.
 */
using UnityEngine;

public class Instrucciones : MonoBehaviour
{
    public GameObject[] lista;
    int contador;

    public GameObject compilar;


    public void Destruir()
    {
        if (contador < lista.Length)
        {
            Debug.Log(lista[contador].name);
            lista[contador].GetComponent<SpriteRenderer>().enabled = false;


            contador++;
            GetComponent<Animator>().SetInteger("estado", contador);
            // Checks the element just hidden, since contador has already moved on.
            if (lista[contador - 1].name == "sentencia5")
            {
                compilar.SetActive(false);

            }

        }
    }

    void Start()
    {
        // The first Space press sets state 0.
        contador = -1;

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            contador++;
            GetComponent<Animator>().SetInteger("estado", contador);
        }
    }



}
