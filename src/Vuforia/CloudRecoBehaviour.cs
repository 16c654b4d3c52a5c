/*
 * Concrete subclass of CloudRecoAbstractBehaviour that adds no members of its own.
 */
using UnityEngine;

namespace Vuforia
{
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour {
    }
}
