/*
 * Animator state behaviour with no members, adding nothing to its base class.
 */
using UnityEngine;

public class ShieldEnd : StateMachineBehaviour
{
  
}
