// Stand-ins for the vehicle assets the scripts use: RCC's car controller and car camera, the
// bl_MiniMap minimap and the SAIC smart AI car. Car physics, the camera's follow and the minimap's
// drawing are not rebuilt: each is a plain MonoBehaviour with the fields the scripts set.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
}

public class RCCCarCamera : MonoBehaviour
{
}

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class SAICSmartAICar : MonoBehaviour
{
}
