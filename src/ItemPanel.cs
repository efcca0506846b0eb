/*
 * Abstract Panel base whose subclasses must supply a Refresh method.
 */
using UnityEngine;

public abstract class ItemPanel : Panel
{
    abstract protected void Refresh();
}
