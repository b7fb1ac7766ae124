/*
 * Empty MonoBehaviour component that declares no members of its own.
 */
using UnityEngine;

public class StoreKitEventListener: MonoBehaviour
{
}
