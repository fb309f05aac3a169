/*
 * Shows the game manager's best time on the sibling UILabel. It refreshes when enabled and
 * whenever the manager raises its best-time change event. It subscribes in Awake and unsubscribes
 * in OnDestroy, and both steps are skipped if no manager instance exists.
 */
using UnityEngine;

namespace Framework 
{
    [RequireComponent(typeof(UILabel))]
    public class BestTimeLabel : MonoBehaviour 
    {
        #region Members
        private UILabel _label;
        #endregion

        #region Unity Methods
        void Awake()
        {
            _label = GetComponent<UILabel>();

            // With no manager at Awake, the label never subscribes and refreshes only on enable.
            if (GameManager.GetInstance() != null)
            {
                GameManager.GetInstance().BestTimeChangeEvent += HandleBestTimeChangeEvent;
            }
        }

        void OnEnable()
        {
            UpdateLabel();
        }

        private void Update()
        {
        }

        void OnDestroy()
        {
            if (GameManager.GetInstance() != null)
            {
                GameManager.GetInstance().BestTimeChangeEvent -= HandleBestTimeChangeEvent;
            }
        }
        #endregion

        #region Public Methods
        public void UpdateLabel()
        {
            if (GameManager.GetInstance() != null)
            {
                if (_label == null)
                {
                    Debug.LogError("Missing UILabel component. Oh, I didn't consider that!");
                    return;
                }

                // The best time is divided by 1000 and shown with at most two decimals, so 12500
                // becomes 12.5 followed by the suffix.
                _label.text = string.Format("{0:0.##}秒", GameManager.GetInstance().GetBestTime() / 1000f);
            }
        }
        #endregion
        /// <summary>
        /// The event's time argument is ignored; UpdateLabel rereads the best time from the
        /// manager.
        /// </summary>
        private void HandleBestTimeChangeEvent(int time)
        {
            UpdateLabel();
        }
    }
}
