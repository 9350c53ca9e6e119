/*
 * An empty behaviour with no fields or methods, so attaching it does nothing.
 */
using UnityEngine;

public class ButtonSlideScript : MonoBehaviour
{
}
