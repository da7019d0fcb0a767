/*
 * Runs Program.Play on scripted lines and checks the printed screens, one string per played frame,
 * each starting with the active scene name. Parallel runs are turned off because Engine keeps its
 * objects, scene builders, clock and pending invokes in static fields shared by every play.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// StringReader gives null after the last line, which ends the play. Dropping the text before
    /// the first marker leaves screens[0] as the initial Splash frame, so "wait 2", "wait 1" yields
    /// three screens.
    /// </summary>
    static string[] Play(params string[] lines)
    {
        var output = new StringWriter();
        Program.Play(new StringReader(string.Join("\n", lines)), output);
        return output.ToString().Split("== ")[1..];
    }

    static string Scene(string screen) => screen.Split('\n')[0].Trim();

    [Fact]
    public void Splash_OpensTrazasAfterThreeSecondsNotBefore()
    {
        var screens = Play("wait 2", "wait 1");
        Assert.Equal(["Splash", "Splash", "Trazas"], screens.Select(Scene));
    }

    [Fact]
    public void SceneKeys_MoveBetweenTrazasArquitecturaAndPoo()
    {
        // Skip(1) drops the initial Splash frame, so the list starts with the frame after wait 3.
        var screens = Play("wait 3", "Escape", "Escape", "F10", "Escape");
        Assert.Equal(["Trazas", "Arquitectura", "Trazas", "POO", "Trazas"], screens.Skip(1).Select(Scene));
    }

    [Fact]
    public void Duplicar_AddsNumberedVariableRows()
    {
        // Rows are numbered from 0, so the third Duplicar adds Variable_2, whose empty boxes var_2
        // and value_2 print [].
        var screen = Play("wait 3", "Duplicar", "Duplicar", "Duplicar")[^1];
        Assert.Contains("PanelVariables\n  Variable_0\n", screen);
        Assert.Contains("  Variable_2\n    Fila\n      Caja\n        var_2 []\n      Caja\n        value_2 []\n", screen);
    }

    [Fact]
    public void EditarVar_ShowsNameInColumnHeader()
    {
        var screen = Play("wait 3", "Duplicar", "Duplicar", "var_1 edad")[^1];
        Assert.Contains("  Var0 []\n  Var1 [edad]\n", screen);
    }

    [Fact]
    public void EditarValue_FirstRowFromTemplateLaterRowsCopyThePreviousOne()
    {
        var screens = Play("wait 3", "Duplicar", "Duplicar", "value_1 7", "value_0 5", "value_1 8");
        // screens[^3] follows "value_1 7": the first row is a Traza clone at step 1 showing only
        // Columna1, since inactive columns print nothing. Later rows keep 7 until "value_1 8"
        // replaces it.
        Assert.Contains("PanelTrazas\n  Traza(Clone)\n    Numero\n      Paso [1]\n    Columna1\n      Valor [7]\nUIController", screens[^3]);
        Assert.Contains("      Paso [2]\n    Columna0\n      Valor [5]\n    Columna1\n      Valor [7]\n", screens[^2]);
        Assert.Contains("      Paso [3]\n    Columna0\n      Valor [5]\n    Columna1\n      Valor [8]\nUIController", screens[^1]);
    }

    [Fact]
    public void Reiniciar_LoadsTheSceneAnewWithCountersAtZero()
    {
        var screens = Play("wait 3", "Duplicar", "Duplicar", "value_1 7", "Reiniciar", "Duplicar", "value_0 4");
        // Right after Reiniciar the screen ends with an empty PanelVariables, and the next value
        // starts again at step 1.
        Assert.EndsWith("PanelVariables\n", screens[^3]);
        Assert.Contains("Paso [1]\n    Columna0\n      Valor [4]\nUIController\nPanelVariables\n  Variable_0\n", screens[^1]);
    }

    [Fact]
    public void Salir_EndsThePlay()
    {
        var screens = Play("wait 3", "Salir", "F10");
        Assert.Equal("Trazas", Scene(screens[^1]));
        // F10 is read after Salir has stopped the play, so it gives no screen: Splash, Trazas,
        // Trazas.
        Assert.Equal(3, screens.Length);
    }

    [Fact]
    public void Arquitectura_ShowsPartsHidesAtNinthAndFourteenthStopsAtLast()
    {
        var screens = Play(["wait 3", "Escape", .. Enumerable.Repeat("Space", 15)]);
        string Parts(string screen) => string.Join(",", screen.Split('\n').Where(l => l.StartsWith("parte")).Select(l => l[5..]));
        // screens 0 to 2 are Splash, Trazas and Arquitectura, so screens[n] follows Space number
        // n-2. Only root lines start with "parte", since children are indented.
        Assert.Equal("1,2,3,4,5,6,7,8", Parts(screens[10]));
        Assert.Equal("1,2,3,4,9", Parts(screens[11]));
        Assert.Equal("1,2,3,4,9,10,11,12,13", Parts(screens[15]));
        Assert.Equal("1,2,3,4,9,10,14", Parts(screens[16]));
        Assert.Equal(screens[16].Replace("estado 13", "estado 14"), screens[17]);
    }

    [Fact]
    public void Instrucciones_SpaceAndDestruirRaiseEstadoAndHideSentencesThenCompilar()
    {
        var screens = Play("wait 3", "Escape", "Space", "Destruir", "Destruir", "Destruir", "Destruir", "Destruir");
        // screens[3] follows Space and screens[4] the first Destruir. After the fifth Destruir,
        // compilar no longer prints.
        Assert.Contains("Instrucciones [estado 0]", screens[3]);
        Assert.Contains("Instrucciones [estado 1]\n  sentencia1 [hidden]\n  sentencia2\n", screens[4]);
        Assert.Contains("estado 4]", screens[^2]);
        Assert.EndsWith("sentencia5\n  compilar\n", screens[^2]);
        Assert.Contains("estado 5]", screens[^1]);
        Assert.EndsWith("sentencia5 [hidden]\n", screens[^1]);
    }

    [Fact]
    public void Poo_ShowsUpToFourHidesAndPaintsWithHeldKeys()
    {
        // Words on one line are held together, so "C Keypad0" presses C and Keypad0 in the same
        // frame.
        var screen = Play(["wait 3", "F10", .. Enumerable.Repeat("Keypad0", 5), "Keypad1", "Keypad2", "Keypad2",
            "C Keypad0", "R Keypad1", "A Keypad2", "M Keypad3"])[^1];
        Assert.Contains("PanelCoche\n  Coche0 [hidden]\n    Numero [hidden]\n  Coche1 [cocherojo]\n    Numero [1]\n" +
            "  Coche2 [cocheazul]\n    Numero [2]\n  Coche3 [cocheAmarillo]\n    Numero [3]\n", screen);
        Assert.Contains("PanelEdificio\n  Edificio0 [edificio]\n    Numero [0]\n  Edificio1 [hidden]\n", screen);
        Assert.Contains("PanelPersona\n  Persona0 [Persona]\n    Numero [0]\n  Persona1 [Persona]\n    Numero [1]\n  Persona2 [hidden]\n", screen);
    }
}
