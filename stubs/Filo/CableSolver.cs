// Stand-in for the Filo cable simulator: a component that marks a cable; no cable is simulated.
using UnityEngine;

namespace Filo
{
    public class CableSolver : MonoBehaviour
    {
    }
}
