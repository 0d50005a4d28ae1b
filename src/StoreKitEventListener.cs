/*
 * Declares an empty MonoBehaviour; attaching it adds no behaviour.
 */
using UnityEngine;
#pragma warning disable 0618

public class StoreKitEventListener : MonoBehaviour
{
}
