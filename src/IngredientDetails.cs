/*
 * Component holding an ingredient's ID, price and XP values.
 */
using UnityEngine;

public class IngredientDetails : MonoBehaviour
{
    /// <summary>
    /// Index into Ingredients.IngredientXP, which is ordered by ingredient ID.
    /// </summary>
    public int ID;
    public int price;
    public int XP;
}
