/*
 * Runs the crafting UI. At start it creates one recipe card for each entry in the recipe list. A
 * card selection goes to ShowRecipe, which remembers the recipe and fills the materials and result
 * panels with counts from the inventory singleton. Craft then uses that remembered recipe to spend
 * the materials and add the result, and afterwards refreshes the panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CraftingManager : Singleton<CraftingManager>
{
    [Header("Config")]
    [SerializeField] private RecipeCart recipeCartPrefab;
    [SerializeField] private Transform recipeHolder;

    [Header("Recipe Informations")]
    [SerializeField] private Image firstMaterialIcon;
    [SerializeField] private Image secondMaterialIcon;
    [SerializeField] private TextMeshProUGUI firstMaterialName;
    [SerializeField] private TextMeshProUGUI secondMaterialName;
    [SerializeField] private TextMeshProUGUI firstMaterialQuantity;
    [SerializeField] private TextMeshProUGUI secondMaterialQuantity;
    [SerializeField] private TextMeshProUGUI recipeMessage;
    [SerializeField] private Button craftButton;

    [Header("Item Result")]
    [SerializeField] private Image itemResultIcon;
    [SerializeField] private TextMeshProUGUI itemResultName;
    [SerializeField] private TextMeshProUGUI itemResultDescription;

    [Header("Recipes")]
    [SerializeField] private RecipeList recipes;

    /// <summary>
    /// Set by ShowRecipe. Craft reads it, so a recipe must be shown before Craft is called.
    /// </summary>
    public Recipe RecipeSelected { get; set; }
    private void Start() {
        LoadRecipe();
    }

    private void Update() {

    }

    private void LoadRecipe() {
        for (int i = 0; i < recipes.recipes.Length; i++)
        {
            // Each card is parented under recipeHolder, and its configuration is its recipe.
            RecipeCart recipeCartInstance = Instantiate(recipeCartPrefab, recipeHolder);
            recipeCartInstance.ConfigRecipeCart(recipes.recipes[i]);
        }
    }

    public void ShowRecipe(Recipe recipe) {
        RecipeSelected = recipe;
        firstMaterialIcon.sprite = recipe.item1.icon;
        secondMaterialIcon.sprite = recipe.item2.icon;
        firstMaterialName.text = recipe.item1.name;
        secondMaterialName.text = recipe.item2.name;
        // Shown as "owned/required", for example 3/5 when the player has 3 of the 5 needed.
        firstMaterialQuantity.text = string.Format("{0}/{1}", Singleton<Inventor>.Instance.GetQuantityItems(recipe.item1.ID), recipe.item1QuantityRequirement);
        secondMaterialQuantity.text = string.Format("{0}/{1}", Singleton<Inventor>.Instance.GetQuantityItems(recipe.item2.ID), recipe.item2QuantityRequirement);

        // The craft button is clickable only when both material requirements are met.
        if (CanCraft(recipe)) {
            recipeMessage.text = "Recipe Available";
            craftButton.interactable = true;
        } else {
            recipeMessage.text = "Not enough Materials";
            craftButton.interactable = false;
        }

        itemResultIcon.sprite = recipe.itemResult.icon;
        itemResultName.text = recipe.itemResult.name;
        itemResultDescription.text = recipe.itemResult.DescriptionItemCrafting();
    }

    public bool CanCraft(Recipe recipe) {
        if (Singleton<Inventor>.Instance.GetQuantityItems(recipe.item1.ID) >= recipe.item1QuantityRequirement && Singleton<Inventor>.Instance.GetQuantityItems(recipe.item2.ID) >= recipe.item2QuantityRequirement) {
            return true;
        } else return false;
    }

    /// <summary>
    /// Craft does not call CanCraft itself; it relies on the craft button having been disabled in
    /// ShowRecipe.
    /// </summary>
    public void Craft() 
    {
        // ConsumeItem is called once for each required unit, so a requirement of 5 means five
        // calls.
        for (int i = 0; i < RecipeSelected.item1QuantityRequirement; i++) {
            Singleton<Inventor>.Instance.ConsumeItem(RecipeSelected.item1.ID);
        }

        for (int i = 0; i < RecipeSelected.item2QuantityRequirement; i++) {
            Singleton<Inventor>.Instance.ConsumeItem(RecipeSelected.item2.ID);
        }

        Singleton<Inventor>.Instance.AddItem(RecipeSelected.itemResult, RecipeSelected.itemResultQuantity);
        // Showing the recipe again updates the counts and the button state after the inventory has
        // changed.
        ShowRecipe(RecipeSelected);
    }
}
