/*
 * Delegate type for callbacks that take a single GameObject argument.
 */
using UnityEngine;

namespace DALLELIA
{
    public delegate void PressOtherHandler(GameObject pGo);
}
