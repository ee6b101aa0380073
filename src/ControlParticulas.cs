using UnityEngine;

/// <summary>
/// Each key restarts its own particle system; both share one sound, so pressing A and D in the same
/// frame plays it once, restarted.
/// </summary>
public class ControlParticulas : MonoBehaviour
{
    public ParticleSystem sistemaDeParticulas;
    public ParticleSystem sistemaDeParticulas2;

    // Referencia al sonido o sistema de audio que se activará
    public AudioSource sonidoB;

    // Start is called before the first frame update
    void Start()
    {
        // Iniciar ambos sistemas de partículas en apagado
        if (sistemaDeParticulas.isPlaying)
        {
            // Systems set to play on awake would otherwise fire before any key is pressed.
            sistemaDeParticulas.Stop();
        }

        if (sistemaDeParticulas2.isPlaying)
        {
            sistemaDeParticulas2.Stop();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Comprueba si se presiona la tecla "A"
        if (Input.GetKeyDown(KeyCode.A))
        {
            // Stopping first restarts the burst from the beginning even if the previous one is
            // still emitting.
            sistemaDeParticulas.Stop();
            sistemaDeParticulas.Play();

            // Activar sonido u otro sistema de audio si está asignado
            if (sonidoB != null)
            {
                sonidoB.Play();
            }
        }

        // Comprueba si se presiona la tecla "D"
        if (Input.GetKeyDown(KeyCode.D))
        {
            // Uses GetKeyDown, so one burst per press, unlike the held-key force scripts.
            sistemaDeParticulas2.Stop();
            sistemaDeParticulas2.Play();

            // Activar sonido u otro sistema de audio si está asignado
            if (sonidoB != null)
            {
                sonidoB.Play();
            }
        }
    }
}
