/*
 * Lets reusable list cells carry an integer position index that can be read and set.
 */
using System;
using UnityEngine;

public interface IReuseCellData
{
    int Index { get; set; }
}
