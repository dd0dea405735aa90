/*
 * Concrete, empty subclass of CloudRecoAbstractBehaviour; all its behaviour comes from the base
 * class.
 */
using UnityEngine;

public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
{
}
