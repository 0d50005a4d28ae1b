/*
 * Declares a delegate type for any method that takes one string and returns nothing.
 */
using UnityEngine;

public delegate void Del(string message);
