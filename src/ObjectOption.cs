/*
 * Attaches an integer ID, set in the inspector, to its GameObject for other code to read.
 */
using UnityEngine;

public class ObjectOption : MonoBehaviour
{
    public int ObjectID;
}
