/*
 * Water quality levels whose integer values rise with quality, from Low at zero.
 */
using UnityEngine;

public enum WaterQuality { High = 2, Medium = 1, Low = 0 }
