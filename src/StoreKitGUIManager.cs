/*
 * Empty subclass of Prime31.MonoBehaviourGUI that adds no members.
 */
using UnityEngine;

public class StoreKitGUIManager : Prime31.MonoBehaviourGUI
{
}
