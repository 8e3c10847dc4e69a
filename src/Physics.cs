/*
 * Shadows UnityEngine.Physics for code in the global namespace, because C# resolves a type in the
 * enclosing namespace before one imported by a using directive. Gravity passes straight through.
 * While Konstante.Chartboost is true, each Raycast overload logs, still runs the real raycast so
 * hitInfo is filled, and returns false, so callers treat every click as a miss.
 */
using UnityEngine;

public class Physics {
  public static Vector3 gravity { get { return UnityEngine.Physics.gravity; } set { UnityEngine.Physics.gravity = value; } }

  public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
    if (Konstante.Chartboost) {
      Debug.Log("blokiran klik zbog chartboost");
      // The result is discarded; the call runs only to assign the out parameter.
      UnityEngine.Physics.Raycast(ray, out hitInfo, maxDistance);
      return false;
    }
    return UnityEngine.Physics.Raycast(ray, out hitInfo, maxDistance);
  }

  //PROSLEDJUJE SE VISE AGRUMENATA I u OSNOVNOM FILEU MENJA SAMO IME KLASE IMENSPACE I IGRA KRENE DA PUCA
  public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
    if (Konstante.Chartboost) {
      Debug.Log("blokiran klik zbog chartboost");
      UnityEngine.Physics.Raycast(ray, out hitInfo);
      return false;
    }
    return UnityEngine.Physics.Raycast(ray, out hitInfo);
  }

  public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
    if (Konstante.Chartboost) {
      Debug.Log("blokiran klik zbog chartboost");
      UnityEngine.Physics.Raycast(origin, direction, out hitInfo);
      return false;
    }
    return UnityEngine.Physics.Raycast(origin, direction, out hitInfo);
  }

  public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
    if (Konstante.Chartboost) {
      Debug.Log("blokiran klik zbog chartboost");
      UnityEngine.Physics.Raycast(origin, direction, out hitInfo, maxDistance, layerMask);
      return false;
    }
    return UnityEngine.Physics.Raycast(origin, direction, out hitInfo, maxDistance, layerMask);
  }
}
