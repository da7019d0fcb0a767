/*
 * Drives a panel demo with the keyboard. Start hides every item in the car, person and building
 * panels and labels each with its index. Update then reveals items one at a time per keypad key
 * and lets held letter keys hide or recolour the first four cars. Held letters C, R, A and M are
 * tested before the plain keypad keys, so a keypad press while one is held never reveals anything.
 * Escape returns to the Trazas scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Poo : MonoBehaviour
{
    //Sprites
    public Sprite coche;
    public Sprite cocherojo;
    public Sprite cocheazul;
    public Sprite cocheAmarillo;
    public Sprite edificio;
    public Sprite Persona;

    public GameObject panelCoches;
    public GameObject panelPersonas;
    public GameObject panelEdificios;
    public GameObject itemCoche;
    public GameObject itemEdificio;
    public GameObject itemPersona;

    //Variables auxiliares

    private int countCoches;
    /// <summary>
    /// Each counter is the index of the next hidden item to reveal in its panel, starting at 0;
    /// hiding a car with C does not lower it, so that car is not shown again by keypad 0.
    /// </summary>
    private int countEdificios;
    private int countPersona;
    void Start()
    {
        // Every child must have an Image and a first child with a Text; both are turned off so the
        // panels start empty.
        for (int i = 0; i < panelCoches.GetComponent<Transform>().childCount; i++)
        {
            panelCoches.transform.GetChild(i).GetComponent<Image>().enabled = false;
            // The label becomes the child's index, e.g. the third car reads 2, matching the keypad
            // digit that targets it under C, R, A or M.
            panelCoches.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = i.ToString();
            panelCoches.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().enabled = false;
        }

        for (int i = 0; i < panelPersonas.GetComponent<Transform>().childCount; i++)
        {
            panelPersonas.transform.GetChild(i).GetComponent<Image>().enabled = false;
            panelPersonas.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = i.ToString();
            panelPersonas.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().enabled = false;
        }

        for (int i = 0; i < panelEdificios.GetComponent<Transform>().childCount; i++)
        {
            panelEdificios.transform.GetChild(i).GetComponent<Image>().enabled = false;
            panelEdificios.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = i.ToString();
            panelEdificios.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().enabled = false;
        }

    }

    // Update is called once per frame
    void Update()
    {

        // Not exclusive with the branches below, so the rest of this frame's input is still
        // handled before the scene changes.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Trazas");
        }

        // GetKey tests that the letter is held, GetKeyDown that the keypad digit went down this
        // frame; digits 0 to 3 pick car children 0 to 3, so these branches assume at least four
        // cars.
        if (Input.GetKey(KeyCode.C))
        {
            if (Input.GetKeyDown(KeyCode.Keypad0))
            {
                // Only the image and label are hidden; the object stays active and its sprite is
                // unchanged.
                panelCoches.transform.GetChild(0).GetComponent<Image>().enabled = false;
                panelCoches.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().enabled = false;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad1))
            {
                panelCoches.transform.GetChild(1).GetComponent<Image>().enabled = false;
                panelCoches.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().enabled = false;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad2))
            {
                panelCoches.transform.GetChild(2).GetComponent<Image>().enabled = false;
                panelCoches.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().enabled = false;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad3))
            {
                panelCoches.transform.GetChild(3).GetComponent<Image>().enabled = false;
                panelCoches.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().enabled = false;
            }
        }

        else if (Input.GetKey(KeyCode.R))
        {
            // R, A and M swap car n's sprite to the red, blue or yellow one without touching
            // visibility, so the change also applies to a car not yet revealed.
            if (Input.GetKeyDown(KeyCode.Keypad0))
            {
                panelCoches.transform.GetChild(0).GetComponent<Image>().sprite = cocherojo;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad1))
            {
                panelCoches.transform.GetChild(1).GetComponent<Image>().sprite = cocherojo;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad2))
            {
                panelCoches.transform.GetChild(2).GetComponent<Image>().sprite = cocherojo;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad3))
            {
                panelCoches.transform.GetChild(3).GetComponent<Image>().sprite = cocherojo;
            }

        }
        else if (Input.GetKey(KeyCode.A))
        {
            if (Input.GetKeyDown(KeyCode.Keypad0))
            {
                panelCoches.transform.GetChild(0).GetComponent<Image>().sprite = cocheazul;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad1))
            {
                panelCoches.transform.GetChild(1).GetComponent<Image>().sprite = cocheazul;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad2))
            {
                panelCoches.transform.GetChild(2).GetComponent<Image>().sprite = cocheazul;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad3))
            {
                panelCoches.transform.GetChild(3).GetComponent<Image>().sprite = cocheazul;
            }

        }
        else if (Input.GetKey(KeyCode.M))
        {
            if (Input.GetKeyDown(KeyCode.Keypad0))
            {
                panelCoches.transform.GetChild(0).GetComponent<Image>().sprite = cocheAmarillo;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad1))
            {
                panelCoches.transform.GetChild(1).GetComponent<Image>().sprite = cocheAmarillo;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad2))
            {
                panelCoches.transform.GetChild(2).GetComponent<Image>().sprite = cocheAmarillo;
            }
            else if (Input.GetKeyDown(KeyCode.Keypad3))
            {
                panelCoches.transform.GetChild(3).GetComponent<Image>().sprite = cocheAmarillo;
            }

        }
        else if (Input.GetKeyDown(KeyCode.Keypad0))
        {

            // Keypad 0 with no letter held reveals the next car; once all are shown the press is
            // ignored.
            if (countCoches < panelCoches.GetComponent<Transform>().childCount)
            {

                // Example: after two presses countCoches is 2, so the third press shows child 2
                // and its label.
                panelCoches.transform.GetChild(countCoches).GetComponent<Image>().enabled = true;
                panelCoches.transform.GetChild(countCoches).transform.GetChild(0).GetComponent<Text>().enabled = true;

                countCoches++;
            }


        }
        else if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            // Keypad 1 reveals the next building and keypad 2 the next person, each with its own
            // counter.
            if (countEdificios < panelEdificios.GetComponent<Transform>().childCount)
            {

                panelEdificios.transform.GetChild(countEdificios).GetComponent<Image>().enabled = true;
                panelEdificios.transform.GetChild(countEdificios).transform.GetChild(0).GetComponent<Text>().enabled = true;
                countEdificios++;
            }
        }
        else if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            if (countPersona < panelPersonas.GetComponent<Transform>().childCount)
            {

                // Reveal order follows child order in the hierarchy.
                panelPersonas.transform.GetChild(countPersona).GetComponent<Image>().enabled = true;
                panelPersonas.transform.GetChild(countPersona).transform.GetChild(0).GetComponent<Text>().enabled = true;
                countPersona++;
            }
        }

    }
}
