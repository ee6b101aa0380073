/*
 * While A is held, pushes every Rigidbody within radius away from this object, once per frame.
 */
using UnityEngine;

public class CodAros : MonoBehaviour
{
    public float radius = 5f;
    public float power = 10f;

    void Start()
    {
       
    }

    void Update()
    {
            if (Input.GetKey(KeyCode.A))
            {
                Vector3 explosionPos = transform.position;
                // Every collider in range is returned, including this object's own.
                Collider[] hitColliders = Physics.OverlapSphere(explosionPos, radius);

                foreach (Collider hit in hitColliders)
                {
                    Rigidbody rb = hit.GetComponent<Rigidbody>();

                    if (rb != null)
                    {
                        // The 3.0f upward modifier shifts the force origin down, so bodies also
                        // get lifted.
                        rb.AddExplosionForce(power, explosionPos, radius, 3.0f);
                    }
                }
            }
    }
}
