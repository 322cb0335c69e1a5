/*
 * Concrete component over MultiTargetAbstractBehaviour; it declares no members of its own.
 */
using UnityEngine;

public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
{
}
