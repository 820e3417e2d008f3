/*
 * A recipe card in the crafting list that shows its recipe's result and, when selected, opens the
 * info panel filled with that recipe.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RecipeCart : MonoBehaviour
{
    [SerializeField] private Image recipeIcon;
    [SerializeField] private TextMeshProUGUI recipeName;
    private Recipe recipeLoad;

    public Recipe RecipeLoad { 
        get => recipeLoad; 
        private set => recipeLoad = value; 
    }

    public void ConfigRecipeCart(Recipe recipe) {
        recipeLoad = recipe;
        // The card shows the result item's icon and name, not the recipe's own name.
        recipeIcon.sprite = recipe.itemResult.icon;
        recipeName.text = recipe.itemResult.name;
    }
    public void SelectRecipe() {
        // The panel is opened before CraftingManager fills it.
        Singleton<UIManagerSecond>.Instance.OpenCraftingInfoPanel(true);
        Singleton<CraftingManager>.Instance.ShowRecipe(recipeLoad);
    }
}
