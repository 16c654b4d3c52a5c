/*
 * Concrete subclass of BackgroundPlaneAbstractBehaviour that adds no members of its own.
 */
using UnityEngine;

namespace Vuforia
{
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour {

    }
}
