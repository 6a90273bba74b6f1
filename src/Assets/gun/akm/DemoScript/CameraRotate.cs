using UnityEngine;

namespace SytaRix
{
    public class CameraRotate : MonoBehaviour
    {
        public Transform target;

        public float speed = 1;

        public float radius = 0.5f;

        public float cameraHeight = 0.1f;

        private float cycleProgress = 0;

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Radians, so one orbit takes 2π/speed seconds.
            cycleProgress += Time.deltaTime * speed;

            // cameraHeight is scaled by radius too, so the defaults place the camera 0.05 above
            // the target.
            transform.position = target.transform.position + new Vector3(Mathf.Cos(cycleProgress), cameraHeight, Mathf.Sin(cycleProgress)) * radius;

            // 始终看向目标
            transform.rotation = Quaternion.LookRotation((target.position - transform.position).normalized,Vector3.up);

        }
    }
}
