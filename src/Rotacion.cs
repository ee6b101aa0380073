using UnityEngine;

/// <summary>
/// Tilts the target object to ±20 degrees around Z, smoothly; new tilt requests are ignored until
/// the current one finishes.
/// </summary>
public class Rotacion : MonoBehaviour
{
    public GameObject juego; // El objeto al que se aplicará la rotación
    public float velocidadInclinacion = 5f; // Ajustable en el Inspector

    private Quaternion rotacionIzquierda;
    private Quaternion rotacionDerecha;
    private Quaternion rotacionObjetivo;
    private bool enMovimiento = false;

    void Start()
    {
        // Definir las rotaciones en Z
        rotacionIzquierda = Quaternion.Euler(0f, 0f, 20f);
        rotacionDerecha = Quaternion.Euler(0f, 0f, -20f);
        // Starting from the current rotation keeps Update from snapping anywhere before the first
        // request.
        rotacionObjetivo = juego.transform.rotation;
    }

    void Update()
    {
        // Si el objeto está inclinándose, moverlo hacia la rotación objetivo
        if (enMovimiento)
        {
            // Lerp by a per-frame fraction eases out, approaching the target asymptotically; for
            // example speed 5 at 60 fps covers about 8% of the remaining angle per frame.
            juego.transform.rotation = Quaternion.Lerp(juego.transform.rotation, rotacionObjetivo, Time.deltaTime * velocidadInclinacion);

            // Si ha llegado casi a la posición final, detener el movimiento
            if (Quaternion.Angle(juego.transform.rotation, rotacionObjetivo) < 0.1f)
            {
                // The 0.1 degree threshold is needed because the eased Lerp never reaches the
                // target exactly.
                enMovimiento = false;
            }
        }
    }

    // Método para girar Izquierda
    public void IncluirIzquierda()
    {
        if (!enMovimiento)
        {
            rotacionObjetivo = rotacionIzquierda;
            enMovimiento = true;
        }
    }

    // Método para girar Derecha
    public void IncluirDerecha()
    {
        if (!enMovimiento)
        {
            rotacionObjetivo = rotacionDerecha;
            enMovimiento = true;
        }
    }
}
