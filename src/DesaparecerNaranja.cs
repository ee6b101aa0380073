using UnityEngine;
using TMPro;

public class DesaparecerNaranja : MonoBehaviour
{
    public TMP_Text textoContador;
    private int puntuacion = 0;
    public GestorDeObjetos gestor; // Referencia para gestionar el estado del juego

    // Referencia al sonido o sistema de audio que se activará
    public AudioSource sonidoD;

    void Start()
    {
        textoContador.text = puntuacion.ToString();
    }

    /// <summary>
    /// Only PezNaranja objects score; each goal keeps its own count from zero.
    /// </summary>
    private void OnTriggerEnter(Collider otro)
    {
        if (otro.gameObject.tag == "PezNaranja")
        {
            if (sonidoD != null)
            {
                sonidoD.Play();
            }
            Destroy(otro.gameObject);
            puntuacion++;
            textoContador.text = puntuacion.ToString();
            // gestor must be set, or the fish disappears without counting toward the win.
            gestor.ContarObjeto(); // Incrementar contador en el gestor
        }
    }
}
