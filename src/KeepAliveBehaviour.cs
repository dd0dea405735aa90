/*
 * Empty subclass of KeepAliveAbstractBehaviour; Unity requires a QCARBehaviour on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
{
}
