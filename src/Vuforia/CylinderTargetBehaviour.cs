/*
 * Concrete subclass of CylinderTargetAbstractBehaviour that adds no members of its own.
 */
using UnityEngine;

namespace Vuforia
{
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour{
    }
}
