// Stand-in for the Cinemachine package, written from what the game's scripts call.
using UnityEngine;

namespace Cinemachine
{
    public struct LensSettings
    {
        public float OrthographicSize;
    }

    public class CinemachineVirtualCamera : Component
    {
        public LensSettings m_Lens;
    }
}
