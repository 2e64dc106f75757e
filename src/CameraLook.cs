using UnityEngine;
public class CameraLook : MonoBehaviour
{
   /// <summary>
   /// Must be assigned, since Update reads it every frame.
   /// </summary>
   public GameObject target;

   // Use this for initialization
   void Start()
   {
       
   }
   
   // Update is called once per frame
   void Update()
   {
       // Rotates forward toward the target, using world up.
       transform.LookAt(target.transform);
   }
}
