// Stand-in for the cakeslice outline asset: the effect highlights its object while enabled.
using UnityEngine;

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
    }
}
