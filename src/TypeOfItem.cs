public enum TypeOfItem{
    POTIONS,
    INGREDIENT,
    TREASURE
}
