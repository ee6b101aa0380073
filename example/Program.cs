// Anfitrión de ejemplo: hace la parte del motor con los scripts de src/ sobre el sustituto de
// stubs/. Construye cada escena en código, envía Start, Update, los clics de los botones y
// OnTriggerEnter. Lee un fotograma por línea de la entrada estándar.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Programa
{
    /// <summary>
    /// Index of the scene last built by ConstruirEscena; Fotograma prints the state line only while
    /// it is 1, and the tests read it to see which scene a button loaded.
    /// </summary>
    public static int escena;
    /// <summary>
    /// Input words that Fotograma sends unchanged, as method names, to every live object.
    /// </summary>
    private static readonly string[] botones = { "Menu", "Game", "Credits", "Controls", "Exit", "IncluirIzquierda", "IncluirDerecha" };
    /// <summary>
    /// Goal object names, each also the tag suffix of its fish; the tests index it too, so its
    /// order is shared with them.
    /// </summary>
    public static readonly string[] metas = { "Azul", "Amarillo", "Naranja" };

    public static void Main()
    {
        ConstruirEscena(0);
        string linea;
        // Stops at end of input, or once a frame returns false because Application.Quit was
        // called.
        while ((linea = Console.ReadLine()) != null && Fotograma(linea))
        {
        }
    }

    public static void ConstruirEscena(int indice)
    {
        escena = indice;
        // Clearing the request here stops the next frame from rebuilding this scene again.
        SceneManager.escenaPedida = -1;
        // The previous scene is dropped whole; objects kept elsewhere stay reachable but no longer
        // get messages.
        GameObject.vivos.Clear();
        new GameObject("Botones").AddComponent<Buttons_Menui>();
        if (indice == 1)
        {
            GameObject pecera = new GameObject("Pecera");
            pecera.AddComponent<Rotacion>().juego = pecera;
            new GameObject("ChorroIzquierdo").AddComponent<CodAros>().transform.position = new Vector3(-5, 0, 0);
            new GameObject("ChorroDerecho").AddComponent<CodAros1>().transform.position = new Vector3(5, 0, 0);
            ControlParticulas burbujas = new GameObject("Burbujas").AddComponent<ControlParticulas>();
            // Both particle systems sit on one object, where GetComponent would only find the
            // first, so each is wired by its field.
            burbujas.sistemaDeParticulas = burbujas.gameObject.AddComponent<ParticleSystem>();
            burbujas.sistemaDeParticulas2 = burbujas.gameObject.AddComponent<ParticleSystem>();
            burbujas.sonidoB = burbujas.gameObject.AddComponent<AudioSource>();
            Cronometro cronometro = new GameObject("Cronometro").AddComponent<Cronometro>();
            cronometro.textoCronometro = cronometro.gameObject.AddComponent<TMP_Text>();
            GestorDeObjetos gestor = new GameObject("Gestor").AddComponent<GestorDeObjetos>();
            // La meta Azul queda al alcance del chorro izquierdo: un colisionador sin Rigidbody.
            AgregarMeta<DesaparecerAzul>(0, gestor);
            AgregarMeta<DesaparecerCod>(1, gestor);
            AgregarMeta<DesaparecerNaranja>(2, gestor);
            // Los tres primeros peces están al alcance de un chorro; los otros tres, de ninguno.
            Vector3[] posiciones = { new Vector3(-3, 0, 0), new Vector3(3, 0, 0), new Vector3(-1, 1, 0), new Vector3(0, 8, 0), new Vector3(0, -8, 0), new Vector3(12, 0, 0) };
            // Fish i gets color metas[i % 3], so there are two fish per color: Pez0 and Pez3 are
            // PezAzul, Pez1 and Pez4 PezAmarillo, Pez2 and Pez5 PezNaranja.
            for (int i = 0; i < posiciones.Length; i++)
            {
                GameObject pez = new GameObject("Pez" + i);
                pez.tag = "Pez" + metas[i % 3];
                pez.transform.position = posiciones[i];
                // The collider makes the fish visible to OverlapSphere and is what OnTriggerEnter
                // receives; Estado reads the Rigidbody's velocity.
                pez.AddComponent<Collider>();
                pez.AddComponent<Rigidbody>();
            }
            gestor.totalObjetos = posiciones.Length;
        }
        // Start goes out only after every object exists, so a script can find the others in its
        // Start.
        Enviar("Start");
    }

    /// <summary>
    /// Goals land at x = 6 * indice - 6, that is -6, 0 and 6, all at y = -3. Fields go through
    /// dynamic, so they are bound at run time: a goal script without an accessible textoContador,
    /// sonidoD or gestor throws when the scene is built.
    /// </summary>
    private static void AgregarMeta<T>(int indice, GestorDeObjetos gestor) where T : MonoBehaviour, new()
    {
        GameObject meta = new GameObject(metas[indice]);
        meta.transform.position = new Vector3(6 * indice - 6, -3, 0);
        meta.AddComponent<Collider>();
        dynamic script = meta.AddComponent<T>();
        script.textoContador = meta.AddComponent<TMP_Text>();
        script.sonidoD = meta.AddComponent<AudioSource>();
        script.gestor = gestor;
    }

    private static void Enviar(string metodo)
    {
        // Iterates a snapshot so Destroy during a message can't break the loop; an object
        // destroyed earlier in the same pass still gets the message.
        foreach (GameObject objeto in GameObject.vivos.ToArray())
        {
            objeto.SendMessage(metodo);
        }
    }

    // Un fotograma de 0,1 s; devuelve false cuando se pidió salir.
    public static bool Fotograma(string linea)
    {
        string[] palabras = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Time.deltaTime = 0.1f;
        // A or D is held only if that exact word is on the line; an empty line releases both, and
        // the old set becomes the previous one, so GetKeyDown fires only on the first held frame.
        Input.PulsarTeclas(new[] { KeyCode.A, KeyCode.D }.Where(tecla => palabras.Contains(tecla.ToString())));
        foreach (string palabra in palabras)
        {
            // A word like "PezAzul>Azul" sends OnTriggerEnter to the object named Azul with the
            // collider of the first live object tagged PezAzul; unknown names are silently
            // ignored.
            string[] partes = palabra.Split('>');
            if (botones.Contains(palabra))
            {
                Enviar(palabra);
            }
            else if (partes.Length == 2)
            {
                GameObject pez = GameObject.vivos.FirstOrDefault(objeto => objeto.tag == partes[0]);
                GameObject meta = GameObject.Find(partes[1]);
                if (pez != null && meta != null)
                {
                    meta.SendMessage("OnTriggerEnter", pez.GetComponent<Collider>());
                }
            }
        }
        // Update runs after keys and triggers are applied, so scripts see this frame's input.
        Enviar("Update");
        if (escena == 1)
        {
            Console.WriteLine(Estado());
        }
        // A scene change takes effect at the end of the frame, after Update and the state line.
        if (SceneManager.escenaPedida >= 0)
        {
            Console.WriteLine("escena " + SceneManager.escenaPedida);
            ConstruirEscena(SceneManager.escenaPedida);
        }
        return !Application.salidaPedida;
    }

    // Inclinación de la pecera alrededor de Z, en grados y con signo.
    public static double Inclinacion()
    {
        Quaternion rotacion = GameObject.Find("Pecera").transform.rotation;
        // For a rotation only about Z, q = (0, 0, sin(θ/2), cos(θ/2)), so 2·atan2(z, w) gives θ;
        // for 20°, atan2(0.1736, 0.9848) is 10°, doubled to 20. X and Y components are ignored.
        return 2 * Math.Atan2(rotacion.z, rotacion.w) * 180 / Math.PI;
    }

    // Texto que muestra el objeto de ese nombre: el reloj o el contador de una meta.
    public static string Texto(string objeto)
    {
        // Throws if no live object has that name, since Find then gives null.
        return GameObject.Find(objeto).GetComponent<TMP_Text>().text;
    }

    private static string Estado()
    {
        // The line is: clock text, each goal name and counter, tilt to one decimal, both bubble
        // systems' and the sound's playing flags, then each tagged object (only the fish) with its
        // velocity.
        ControlParticulas burbujas = GameObject.Find("Burbujas").GetComponent<ControlParticulas>();
        string estado = Texto("Cronometro");
        foreach (string meta in metas)
        {
            estado += $" {meta} {Texto(meta)}";
        }
        estado += $" inclinacion {Inclinacion():F1} burbujas {burbujas.sistemaDeParticulas.isPlaying} {burbujas.sistemaDeParticulas2.isPlaying} sonido {burbujas.sonidoB.isPlaying}";
        foreach (GameObject pez in GameObject.vivos.Where(objeto => objeto.tag != null))
        {
            estado += $" {pez.tag} {pez.GetComponent<Rigidbody>().velocity}";
        }
        return estado;
    }
}
