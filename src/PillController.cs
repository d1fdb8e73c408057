/*
 * An empty component that adds no behaviour to its object.
 */
using UnityEngine;

public class PillController : MonoBehaviour
{
    #region Public
    #endregion

    #region Private
    #endregion
}
