/*
 * A ScriptableObject asset that holds the recipes CraftingManager creates cards from.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Recipes")]
public class RecipeList : ScriptableObject
{
    public Recipe[] recipes;
}
