/*
 * Component holding a private list of ingredients and nothing else.
 */
using System.Collections.Generic;
using UnityEngine;

public class Shop : MonoBehaviour
{
    List<Ingredient> ingredients;
}
