/*
 * xUnit tests drive the example host directly, building a scene with ConstruirEscena and feeding
 * it frame lines or messages, then reading object state, texts and the current scene. Everything
 * they touch is static (live objects, held keys, deltaTime, scene requests), so the assembly
 * attribute runs tests one at a time and each test rebuilds its own scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada prueba parte de una escena recién construida por el anfitrión de example/.
public class Pruebas
{
    /// <summary>
    /// Tagged objects in creation order, so index i is fish i: 0 at (-3,0), 1 at (3,0), 2 at
    /// (-1,1), and 3 to 5 out of reach.
    /// </summary>
    private static Vector3[] Velocidades()
    {
        return GameObject.vivos.Where(objeto => objeto.tag != null).Select(pez => pez.GetComponent<Rigidbody>().velocity).ToArray();
    }

    [Fact]
    public void MenuCargaSusEscenasYSale()
    {
        // Starting from scene 2, each button should load the scene of its index: Menu 0, Game 1,
        // Credits 2, Controls 3.
        Programa.ConstruirEscena(2);
        string[] botones = { "Menu", "Game", "Credits", "Controls" };
        for (int i = 0; i < botones.Length; i++)
        {
            Programa.Fotograma(botones[i]);
            Assert.Equal(i, Programa.escena);
        }
        Assert.False(Programa.Fotograma("Exit"));
    }

    [Fact]
    public void ChorrosEmpujanSoloLosPecesAlAlcance()
    {
        Programa.ConstruirEscena(1);
        Programa.Fotograma("");
        // With no key held, nothing has moved yet.
        Assert.All(Velocidades(), velocidad => Assert.Equal(default, velocidad));
        // La meta Azul, un colisionador sin Rigidbody, está al alcance del chorro izquierdo.
        Programa.Fotograma("A");
        Vector3[] trasA = Velocidades();
        Assert.True(trasA[0].x > 0 && trasA[0].y > 0 && trasA[2].x > 0 && trasA[2].y > 0);
        Assert.Equal(default, trasA[1]);
        Programa.Fotograma("D");
        Vector3[] trasD = Velocidades();
        Assert.True(trasD[1].x < 0 && trasD[1].y > 0);
        // Velocity persists across frames, as the stub never damps it, so holding only D leaves
        // fish 0 as the A frame left it.
        Assert.Equal(trasA[0], trasD[0]);
        Assert.All(trasD.Skip(3), velocidad => Assert.Equal(default, velocidad));
    }

    [Fact]
    public void BurbujasParadasAlEmpezarYCadaTeclaLanzaLaSuya()
    {
        Programa.ConstruirEscena(1);
        Programa.Fotograma("");
        ControlParticulas burbujas = GameObject.Find("Burbujas").GetComponent<ControlParticulas>();
        // The stub's particle systems start out playing, so this checks the game scripts stopped
        // them by the first frame.
        Assert.False(burbujas.sistemaDeParticulas.isPlaying || burbujas.sistemaDeParticulas2.isPlaying || burbujas.sonidoB.isPlaying);
        Programa.Fotograma("A");
        Assert.True(burbujas.sistemaDeParticulas.isPlaying && burbujas.sonidoB.isPlaying);
        Assert.False(burbujas.sistemaDeParticulas2.isPlaying);
        Programa.Fotograma("D");
        Assert.True(burbujas.sistemaDeParticulas2.isPlaying);
    }

    [Fact]
    public void CronometroCuentaAtrasYSeDetieneEnCero()
    {
        Programa.ConstruirEscena(1);
        GameObject reloj = GameObject.Find("Cronometro");
        Assert.Equal("01:00", Programa.Texto("Cronometro"));
        Time.deltaTime = 0.1f;
        reloj.SendMessage("Update");
        // One 0.1 s step already drops the display from 01:00 to 00:59.
        Assert.Equal("00:59", Programa.Texto("Cronometro"));
        StringWriter registro = new StringWriter();
        Console.SetOut(registro);
        // 700 more frames is 70 s, well past zero; the log must hold the timeout message exactly
        // once.
        for (int i = 0; i < 700; i++)
        {
            reloj.SendMessage("Update");
        }
        Assert.Equal("00:00", Programa.Texto("Cronometro"));
        Assert.Equal("¡Tiempo agotado!" + Environment.NewLine, registro.ToString());
    }

    [Fact]
    public void CadaMetaTomaSoloLosPecesDeSuColor()
    {
        Programa.ConstruirEscena(1);
        GestorDeObjetos gestor = GameObject.Find("Gestor").GetComponent<GestorDeObjetos>();
        for (int i = 0; i < Programa.metas.Length; i++)
        {
            int vivos = GameObject.vivos.Count;
            // For i = 0 this is "PezAmarillo>Azul": a wrong color must remove nothing.
            Programa.Fotograma($"Pez{Programa.metas[(i + 1) % 3]}>{Programa.metas[i]}");
            Assert.Equal(vivos, GameObject.vivos.Count);
            GameObject pez = GameObject.vivos.First(objeto => objeto.tag == "Pez" + Programa.metas[i]);
            Programa.Fotograma($"Pez{Programa.metas[i]}>{Programa.metas[i]}");
            Assert.DoesNotContain(pez, GameObject.vivos);
            Assert.Equal("1", Programa.Texto(Programa.metas[i]));
            // The global count keeps adding up across goals: 1, 2, 3.
            Assert.Equal(i + 1, gestor.contadorGlobal);
        }
    }

    [Fact]
    public void RondaSeGanaConTodosLosPecesYSePierdeALosSesentaSegundos()
    {
        Programa.ConstruirEscena(1);
        // All six fish delivered in one frame should end the round in scene 4.
        Programa.Fotograma(string.Join(" ", Programa.metas.Select(meta => $"Pez{meta}>{meta} Pez{meta}>{meta}")));
        Assert.Equal(4, Programa.escena);
        Programa.ConstruirEscena(1);
        int fotogramas = 0;
        // The 700-frame cap keeps a broken timer from hanging the test.
        while (Programa.escena == 1 && fotogramas < 700)
        {
            Programa.Fotograma("");
            fotogramas++;
        }
        Assert.Equal(5, Programa.escena);
        // 600 fotogramas de 0,1 s, o uno más por el redondeo de float.
        Assert.InRange(fotogramas, 600, 601);
    }

    [Fact]
    public void InclinacionLlegaAVeinteGradosEIgnoraPeticionesEnMovimiento()
    {
        Programa.ConstruirEscena(1);
        Programa.Fotograma("IncluirIzquierda");
        // This second request comes while the tank is still moving, so the test expects it ignored
        // and the tilt to settle at +20.
        Programa.Fotograma("IncluirDerecha");
        for (int i = 0; i < 20; i++)
        {
            Programa.Fotograma("");
        }
        Assert.Equal(20, Programa.Inclinacion(), 0.1);
        // Once at rest, a right tilt is taken and ends at -20.
        Programa.Fotograma("IncluirDerecha");
        for (int i = 0; i < 20; i++)
        {
            Programa.Fotograma("");
        }
        Assert.Equal(-20, Programa.Inclinacion(), 0.1);
    }
}
