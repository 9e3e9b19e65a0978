using UnityEngine;

/// <summary>
/// Each physics step the velocity is split into the body's own axes and each part is scaled, so a factor
/// of 1 keeps that part and 0 removes it.
/// </summary>
public class ackermannKillOrthogonalVelocity : MonoBehaviour
{
   public float floatinessY;
   public float floatinessX;
   private Vector3 relativeVelocity;
   private Rigidbody2D _rigidbody;

   void Start()
   {
      _rigidbody = GetComponent<Rigidbody2D>();
   }

   void FixedUpdate()
   {
      // The axes come from this transform's rotation, so steering the body turns which velocity
      // part counts as sideways.
      relativeVelocity = transform.InverseTransformDirection(_rigidbody.velocity);
      relativeVelocity.y *= floatinessY;
      relativeVelocity.x *= floatinessX;
      _rigidbody.velocity = transform.TransformDirection(relativeVelocity);
   }

}
