using UnityEngine;
using TMPro;

public class DesaparecerAzul : MonoBehaviour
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
    /// Only PezAzul objects score; other tags are ignored.
    /// </summary>
    private void OnTriggerEnter(Collider otro)
    {
        if (otro.gameObject.tag == "PezAzul")
        {
            if (sonidoD != null)
            {
                sonidoD.Play();
            }
            // Destroying first prevents the same fish from scoring again on a later enter.
            Destroy(otro.gameObject);
            puntuacion++;
            textoContador.text = puntuacion.ToString();
            // Throws if gestor is unassigned, after the fish is already gone.
            gestor.ContarObjeto(); // Incrementar contador en el gestor
        }
    }
}
