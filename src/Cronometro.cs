/*
 * Counts down from tiempoRestante and shows the remainder as MM:SS in a TMP text every frame.
 */
using UnityEngine;
using TMPro;

public class Cronometro : MonoBehaviour
{
    public float tiempoRestante = 60f;
    public TMP_Text textoCronometro; // Referencia al texto TMP que mostrará el tiempo
    private bool cronometroEnMarcha = true;

    void Start()
    {
        ActualizarTextoCronometro();
    }

    void Update()
    {
        if (cronometroEnMarcha)
        {
            if (tiempoRestante > 0)
            {
                // The last frame can overshoot below zero; the else branch clamps it on the next
                // frame.
                tiempoRestante -= Time.deltaTime;
                ActualizarTextoCronometro();
            }
            else
            {
                tiempoRestante = 0;
                cronometroEnMarcha = false;
                // Runs only once, because cronometroEnMarcha is never set back to true.
                ActualizarTextoCronometro();
                Debug.Log("¡Tiempo agotado!");
            }
        }
    }

    private void ActualizarTextoCronometro()
    {
        int minutos = Mathf.FloorToInt(tiempoRestante / 60);
        // Example: 75.5 gives 1 minute and 15 seconds, shown as 01:15.
        int segundos = Mathf.FloorToInt(tiempoRestante % 60);

        textoCronometro.text = string.Format("{0:00}:{1:00}", minutos, segundos);
    }
}
