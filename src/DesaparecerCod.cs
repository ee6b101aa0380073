using UnityEngine;
using TMPro;

public class DesaparecerCod : MonoBehaviour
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

    void Update()
    {
    }

    /// <summary>
    /// Only objects tagged PezAmarillo count here; any other fish passes through untouched.
    /// </summary>
    private void OnTriggerEnter(Collider otro)
    {
        if (otro.gameObject.tag == "PezAmarillo")
        {
            if (sonidoD != null)
            {
                sonidoD.Play();
            }
            // The fish is destroyed before counting, so the same object cannot enter this trigger
            // twice and score again.
            Destroy(otro.gameObject);
            puntuacion++;
            textoContador.text = puntuacion.ToString();
            // gestor must be assigned or this throws after the fish is already destroyed.
            gestor.ContarObjeto(); // Incrementar contador en el gestor
        }
    }
}
