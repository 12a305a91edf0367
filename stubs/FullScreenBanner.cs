// Stand-in for the ad billboard component; the ads themselves are not part of this project.
using UnityEngine;

public class FullScreenBanner : MonoBehaviour
{
}
