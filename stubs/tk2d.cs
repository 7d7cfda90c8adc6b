// Stand-ins for 2D Toolkit's sprite types: GameManager only holds fields of them.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
}
