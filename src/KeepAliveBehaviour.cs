/*
 * Concrete KeepAliveAbstractBehaviour adding nothing; Unity also requires a QCARBehaviour
 * alongside it.
 */
using UnityEngine;


[RequireComponent(typeof(QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
{
}
