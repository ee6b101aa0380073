using UnityEngine;
using UnityEngine.SceneManagement;

public class GestorDeObjetos : MonoBehaviour
{
    /// <summary>
    /// Must equal the number of fish in the scene, or the round can never be won.
    /// </summary>
    public int totalObjetos = 22; // Cambia este valor según el número de objetos esperado
    public int contadorGlobal = 0; // Contador compartido
    private float tiempoMaximo = 60f; // Tiempo límite en segundos
    private float tiempoActual;

    void Start()
    {
        tiempoActual = tiempoMaximo;
    }

    void Update()
    {
        // Runs independently of Cronometro, so the two timers can disagree if either start value
        // changes.
        tiempoActual -= Time.deltaTime;

        // Si el tiempo se acaba, perder
        if (tiempoActual <= 0)
        {
            // Loss is checked before win, so if both hold in the same frame, the defeat scene is
            // requested first.
            Perder();
        }

        // Si todos los objetos se han recogido, ganar
        if (contadorGlobal >= totalObjetos)
        {
            Ganar();
        }
    }

    public void ContarObjeto()
    {
        contadorGlobal++;
    }

    void Ganar()
    {
        Debug.Log("¡Ganaste!");
        // Scene 4 must be the victory scene in build settings; 5 below is defeat.
        SceneManager.LoadScene(4); // Índice de la escena de victoria
    }

    void Perder()
    {
        Debug.Log("Perdiste...");
        SceneManager.LoadScene(5); // Índice de la escena de derrota
    }
}
