/*
 * Defines a client-spec enum whose last member, Count, equals the number of members before it.
 */
using UnityEngine;

public class ClientManager : MonoBehaviour
{
    public enum ClientSpec
    {
        Default,
        Obesity,
        Diabete,
        Count
    }

    public void LoadClientSpec()
    {

    }
}
