/*
 * Holds one ButtonSlideScript reference and has no behaviour of its own.
 */
using UnityEngine;

public class Btn2Properties : MonoBehaviour
{
	public ButtonSlideScript SlideScript;
}
