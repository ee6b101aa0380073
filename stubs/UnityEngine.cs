// Sustituto del motor Unity, no Unity: solo los miembros que llaman src/ y example/, para que
// los scripts del juego se compilen y corran sin el motor. El anfitrión (example/) hace el resto.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D
    }

    public class Object
    {
        // El objeto sale de la escena al instante.
        public static void Destroy(Object obj)
        {
            // Passing a component throws here, since only GameObject is accepted, unlike Unity,
            // which removes just that component.
            GameObject.vivos.Remove((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        // Objetos vivos de la escena cargada; el anfitrión la vacía al cargar otra.
        public static readonly List<GameObject> vivos = new List<GameObject>();
        private readonly List<Component> componentes = new List<Component>();
        public string name;
        public string tag;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            vivos.Add(this);
        }

        public static GameObject Find(string name)
        {
            return vivos.FirstOrDefault(objeto => objeto.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T componente = new T { gameObject = this };
            componentes.Add(componente);
            return componente;
        }

        public T GetComponent<T>()
        {
            return componentes.OfType<T>().FirstOrDefault();
        }

        // Llama al método, público o privado, en cada componente que lo tenga.
        public void SendMessage(string methodName, object value = null)
        {
            // A component without the method is skipped silently here, unlike Unity, whose
            // SendMessage by default logs an error when nothing receives it.
            foreach (Component componente in componentes.ToArray())
            {
                MethodInfo metodo = componente.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                metodo?.Invoke(componente, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return MathF.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public override string ToString()
        {
            return $"({x:F2}, {y:F2}, {z:F2})";
        }
    }

    public struct Quaternion
    {
        private const double Grado = Math.PI / 180;
        public static readonly Quaternion identity = new Quaternion(N.Quaternion.Identity);
        public float x;
        public float y;
        public float z;
        public float w;

        private Quaternion(N.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        private N.Quaternion Numerico()
        {
            return new N.Quaternion(x, y, z, w);
        }

        // Gira z grados alrededor de Z, luego x alrededor de X y por último y alrededor de Y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll((float)(y * Grado), (float)(x * Grado), (float)(z * Grado)));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(N.Quaternion.Lerp(a.Numerico(), b.Numerico(), Math.Clamp(t, 0f, 1f)));
        }

        // Ángulo en grados entre dos rotaciones.
        public static float Angle(Quaternion a, Quaternion b)
        {
            double producto = Math.Min(Math.Abs((double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w), 1);
            return (float)(2 * Math.Acos(producto) / Grado);
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public static class Time
    {
        // El anfitrión lo fija en cada fotograma.
        public static float deltaTime;
    }

    public static class Input
    {
        private static HashSet<KeyCode> pulsadas = new HashSet<KeyCode>();
        private static HashSet<KeyCode> anteriores = new HashSet<KeyCode>();

        // El anfitrión dice qué teclas se mantienen en este fotograma.
        public static void PulsarTeclas(IEnumerable<KeyCode> teclas)
        {
            anteriores = pulsadas;
            pulsadas = new HashSet<KeyCode>(teclas);
        }

        public static bool GetKey(KeyCode key)
        {
            return pulsadas.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pulsadas.Contains(key) && !anteriores.Contains(key);
        }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // Only the object's position is tested against the radius in this stub, unlike Unity,
            // which also counts colliders whose extent reaches the sphere.
            return GameObject.vivos.Select(objeto => objeto.GetComponent<Collider>())
                .Where(colisionador => colisionador != null && Vector3.Distance(colisionador.transform.position, position) <= radius)
                .ToArray();
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Empuja lejos del punto de la explosión bajado upwardsModifier, más cuanto más cerca.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distancia = Vector3.Distance(transform.position, explosionPosition);
            if (distancia <= explosionRadius)
            {
                Vector3 direccion = transform.position - (explosionPosition - new Vector3(0, upwardsModifier, 0));
                // This stub changes velocity directly and scaled by deltaTime, with no mass and no
                // physics step, so the transform never moves, unlike Unity, which applies a force
                // that the simulation integrates.
                float fuerza = explosionForce * (1 - distancia / explosionRadius) * Time.deltaTime;
                velocity += direccion * (fuerza / direccion.magnitude);
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool salidaPedida;

        public static void Quit()
        {
            salidaPedida = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Índice de la última escena pedida, que el anfitrión carga; -1 si ninguna.
        public static int escenaPedida = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            escenaPedida = sceneBuildIndex;
        }
    }
}
