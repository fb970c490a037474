/*
 * Delegate signature for highlighting callbacks that receive an on/off state and a depth-write
 * flag.
 */
using UnityEngine;

public delegate void HighlightingEventHandler(bool state, bool zWrite);
