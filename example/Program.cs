// Does Unity's part for the six scripts: builds each scene's objects as they expect them,
// then plays one frame for each line typed and prints the screen.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main() => Play(Console.In, Console.Out);

    /// <summary>
    /// Scene builders are registered under the names passed to LoadScene. LoadScene only records
    /// Splash as the next scene, so Splash is built in the first frame, which the empty starting
    /// line plays before any input is read.
    /// </summary>
    public static void Play(TextReader input, TextWriter output)
    {
        Engine.scenes["Splash"] = () => Make("UIController").AddComponent<UIController>();
        Engine.scenes["Trazas"] = Trazas;
        Engine.scenes["Arquitectura"] = Arquitectura;
        Engine.scenes["POO"] = Poo;
        Engine.running = true;
        SceneManager.LoadScene("Splash");
        // The loop ends when input runs out or a script sets running to false. In the second case
        // the line already read is never played.
        for (var line = ""; Engine.running && line != null; line = input.ReadLine())
        {
            // The first word picks a text box, a button method or keys; the rest, spaces included,
            // is the text for a box, as in "var_1 edad".
            var words = line.Split(' ', 2);
            // Only objects active in the hierarchy can receive a line, so inactive templates are
            // never matched by name.
            var active = Engine.objects.Where(g => g.activeInHierarchy).ToList();
            var field = active.FirstOrDefault(g => g.name == words[0])?.GetComponent<CajasDeTexto>();
            // A button is the first public method of that exact name declared on an active
            // behaviour's own class, so inherited methods such as Invoke never match; it is called
            // with no arguments.
            var button = active.SelectMany(g => g.GetComponents<MonoBehaviour>())
                .Select(b => (b, method: b.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
                .FirstOrDefault(m => m.method != null);
            var keys = new List<KeyCode>();
            if (field != null)
            {
                // A line without text clears the box. The box's name then picks the handler: a
                // var_ prefix goes to EditarVar, any other name to EditarValue.
                field.GetComponent<InputField>().text = words.Length > 1 ? words[1] : "";
                if (words[0].StartsWith("var_")) field.EditarVar(); else field.EditarValue();
            }
            else if (button.method != null) button.method.Invoke(button.b, null);
            else keys = line.Split(' ').Where(Enum.GetNames<KeyCode>().Contains).Select(Enum.Parse<KeyCode>).ToList();
            // Every line plays exactly one frame, but only "wait N" moves the clock, so delayed
            // Invoke calls fire only through wait lines.
            Engine.Frame(words[0] == "wait" ? float.Parse(words[1]) : 0, keys);
            // The "== " marker starts each screen so callers can split the output by frame; root
            // objects print in creation order.
            output.WriteLine("== " + SceneManager.GetActiveScene().name);
            foreach (var root in Engine.objects.Where(g => g.transform.parent == null)) Show(output, root.transform, "");
        }
    }

    /// <summary>
    /// Prints an object and its subtree, one line per object and two more spaces per level, with a
    /// bracket for each component that shows something. An object that is not active itself skips
    /// its whole subtree.
    /// </summary>
    static void Show(TextWriter output, Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return;
        // Disabled behaviours are matched first, so a disabled Text prints [hidden] rather than
        // its text; Transform and unlisted components give null.
        var shows = t.gameObject.GetComponents<Component>().Select(c => c switch
        {
            Behaviour { enabled: false } => "hidden",
            Text text => text.text,
            Image image => image.sprite?.name,
            InputField field => field.text,
            Animator animator => "estado " + animator.GetInteger("estado"),
            _ => null
        });
        // Only null is dropped, so an empty Text or InputField still prints [], as in "Var0 []".
        output.WriteLine(indent + t.name + string.Concat(shows.Where(s => s != null).Select(s => " [" + s + "]")));
        for (int i = 0; i < t.childCount; i++) Show(output, t.GetChild(i), indent + "  ");
    }

    /// <summary>
    /// An inactive object also takes its children out of activeInHierarchy, so templates made
    /// inactive here are neither played nor printed.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Builds the trace scene: a tagged panel of four header texts, a tagged trace panel holding an
    /// inactive Traza row template, and an inactive Variable template. The template's var and value
    /// boxes point at the Traza template, and a UIController is wired to the templates and an empty
    /// PanelVariables.
    /// </summary>
    static void Trazas()
    {
        var vars = Make("PanelVars");
        vars.tag = "PanelVars";
        for (int i = 0; i < 4; i++) Make("Var" + i, vars.transform).AddComponent<Text>();
        var trazas = Make("PanelTrazas");
        trazas.tag = "PanelTrazas";
        var traza = Make("Traza", trazas.transform, false);
        Make("Paso", Make("Numero", traza.transform).transform).AddComponent<Text>();
        for (int i = 0; i < 4; i++) Make("Valor", Make("Columna" + i, traza.transform, false).transform).AddComponent<Text>();
        var item = Make("Variable", null, false);
        var row = Make("Fila", item.transform);
        foreach (var name in new[] { "var", "value" })
        {
            var box = Make(name, Make("Caja", row.transform).transform);
            box.AddComponent<InputField>();
            box.AddComponent<CajasDeTexto>().traza = traza;
        }
        var ui = Make("UIController").AddComponent<UIController>();
        (ui.item, ui.panelVariables, ui.panelVars) = (item, Make("PanelVariables"), vars);
    }

    static void Arquitectura()
    {
        // Parts parte1 to parte14 are inactive roots, kept in the list in that order.
        Make("Arquitectura").AddComponent<Arquitectura>().lista =
            Enumerable.Range(1, 14).Select(i => Make("parte" + i, null, false)).ToArray();
        var compilador = Make("Instrucciones");
        compilador.AddComponent<Animator>();
        var instrucciones = compilador.AddComponent<Instrucciones>();
        instrucciones.lista = Enumerable.Range(1, 5).Select(i => Make("sentencia" + i, compilador.transform)).ToArray();
        // A SpriteRenderer that gets disabled makes its sentence print [hidden].
        foreach (var sentencia in instrucciones.lista) sentencia.AddComponent<SpriteRenderer>();
        instrucciones.compilar = Make("compilar", compilador.transform);
    }

    static void Poo()
    {
        var poo = Make("Poo").AddComponent<Poo>();
        // Every public Sprite field of Poo gets a sprite named after the field, so a painted image
        // prints that field's name, e.g. [cocherojo].
        foreach (var sprite in typeof(Poo).GetFields().Where(f => f.FieldType == typeof(Sprite)))
            sprite.SetValue(poo, new Sprite { name = sprite.Name });
        poo.panelCoches = Panel("Coche", poo.coche);
        poo.panelEdificios = Panel("Edificio", poo.edificio);
        poo.panelPersonas = Panel("Persona", poo.Persona);
    }

    /// <summary>
    /// Makes four items, name0 to name3, each an Image showing the given sprite with a Numero text
    /// beneath it.
    /// </summary>
    static GameObject Panel(string name, Sprite sprite)
    {
        var panel = Make("Panel" + name);
        for (int i = 0; i < 4; i++)
        {
            var item = Make(name + i, panel.transform);
            item.AddComponent<Image>().sprite = sprite;
            Make("Numero", item.transform).AddComponent<Text>();
        }
        return panel;
    }
}
