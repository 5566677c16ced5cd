/*
 * Spins its object every frame by RotateSpeed degrees per second on each axis, scaled by frame
 * time. The default turns -90 degrees a second around Z in local space.
 */
using UnityEngine;

namespace ElmeTia.Utils
{
    public class TransformRotate : MonoBehaviour
    {
        // 旋转坐标轴
        public Vector3 RotateSpeed = new Vector3(0, 0, -90);

        // 自身方位
        private Transform m_SelfT;

        private void Start()
        {
            // 获取初始方位
            m_SelfT = transform;
        }

        private void Update()
        {
            // 角度旋转
            m_SelfT.Rotate(RotateSpeed * Time.deltaTime);
        }
    }
}
