/*
 * Button helper whose click asks the parent object to run a Hide method through SendMessage.
 */
using UnityEngine;

namespace IapExtension
{
    [RequireComponent (typeof (UIWidget))]
    public class AutoHideButton : MonoBehaviour
    {
        void Awake()
        {
        }

        // Use this for initialization
        void Start()
        {
            
        }
        
        // Update is called once per frame
        void Update()
        {
            
        }

        public void OnButtonClick()
        {
            if (transform.parent != null)
            {
                // DontRequireReceiver means no error is raised when nothing on the parent has
                // Hide; a button with no parent does nothing.
                transform.parent.gameObject.SendMessage("Hide", SendMessageOptions.DontRequireReceiver);                
            }
        }
    }
}
