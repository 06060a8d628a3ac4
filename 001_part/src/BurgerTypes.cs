/*
 * Holds the fixed list of burger recipes, each an ordered array of ingredient ids, and answers
 * recipe lookups, order checks and prices from it. Start must run first: it publishes the shared
 * INSTANCE and fills the list, and the price lookup goes through that INSTANCE. getBurger takes a
 * zero-based list index, while getBurgerQuality and getBurgerPrice take a one-based burger type
 * and subtract one before calling it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/**
 * Класс содержит рецепты всех возможных бургеров.
 */
public class BurgerTypes
{
	
	public static BurgerTypes INSTANCE;
	
	//Цены за каждый ингредиент
	public static int[] ingredientPrices = new int[]{ 0,1,1,1,2,2,2,1,1,9,2,11,1,13,14 }; 
	
	//Список рецептов бургеров
	private ArrayList _burgers;
	
	public void Start()
	{
		INSTANCE = this;
		createBurgers();
	}
	
	private void createBurgers()
	{		
		// Keeps a second Start from appending a duplicate set of recipes.
		if (_burgers != null) return;
		
		_burgers = new ArrayList ();
		
		// List position is the recipe index, so this entry is burger type 1 (index 0); reordering
		// these lines changes which type each id refers to. Every recipe starts with ingredient 2
		// and ends with 1.
		createBurgerType (new int[]{2,10,1});
		createBurgerType (new int[]{2,3,1});
		createBurgerType (new int[]{2,8,1});
		createBurgerType (new int[]{2,7,1});
		createBurgerType (new int[]{2,4,1});		
		createBurgerType (new int[]{2,10,12,1});
		createBurgerType (new int[]{2,10,4,1});
		createBurgerType (new int[]{2,10,3,1});
		createBurgerType (new int[]{2,10,8,1});
		createBurgerType (new int[]{2,10,7,1});
		createBurgerType (new int[]{2,3,10,1});
		createBurgerType (new int[]{2,3,4,1});
		createBurgerType (new int[]{2,4,8,1});
		createBurgerType (new int[]{2,4,7,1});
		createBurgerType (new int[]{2,4,3,1});
		createBurgerType (new int[]{2,4,12,1});
		createBurgerType (new int[]{2,4,10,1});		
		createBurgerType (new int[]{2,10,3,4,1});
		createBurgerType (new int[]{2,10,3,8,1});
		createBurgerType (new int[]{2,10,3,7,1});
		createBurgerType (new int[]{2,10,4,12,1});
		createBurgerType (new int[]{2,10,4,8,1});
		createBurgerType (new int[]{2,10,4,7,1});
		createBurgerType (new int[]{2,10,4,3,1});
		createBurgerType (new int[]{2,3,10,12,1});
		createBurgerType (new int[]{2,3,10,8,1});
		createBurgerType (new int[]{2,3,10,7,1});
		createBurgerType (new int[]{2,3,10,4,1});
		createBurgerType (new int[]{2,3,10,4,12,1});
		createBurgerType (new int[]{2,3,10,4,7,1});
		createBurgerType (new int[]{2,3,10,4,8,1});
		createBurgerType (new int[]{2,10,3,10,1});
		createBurgerType (new int[]{2,10,4,10,1});
		createBurgerType (new int[]{2,3,10,4,10,1});
		createBurgerType (new int[]{2,3,10,3,10,1});
		createBurgerType (new int[]{2,4,10,4,10,1});
		createBurgerType (new int[]{2,4,10,4,10,12,1});
		createBurgerType (new int[]{2,4,10,4,10,4,12,1});
	}
	
	/// <summary>
	/// Copies the ids into a fresh array before storing it, so the stored recipe does not share the
	/// caller's array.
	/// </summary>
	private void createBurgerType(params int[] list) {
		int count = list.Length;
		int i = 0;
		int value;
		int[] ingrs = new int[count];
		for (i = 0; i < count; i ++) {
			value = (int) list [i];
			ingrs [i] = value;
		}
		_burgers.Add (ingrs);
	}
	
	public int[] getBurger(int burgerId)
	{
		if (burgerId - 1 > _burgers.Count) {
			Debug.Log ("Burger type error!!");
			return new int[0];
		}
		int[] burgerList = (int[])_burgers [burgerId] as int[];
		return burgerList;
	}
	
	/// <summary>
	/// Returns 100 when the leading stacked ingredients match the recipe for the one-based
	/// burgerType in exact order, otherwise 0; for type 1 the list must begin 2, 10, 1.
	/// </summary>
	public int getBurgerQuality(int burgerType, List<int> ingredients)
	{
		int quality = 100;
		int ingrCount = getBurger (burgerType - 1).Length; // количество ингредиентов в рецепте
		
		if (ingrCount > ingredients.Count) {
			return 0; // ингредиентов не достаточно
		}
		
		if (ingrCount < 3) {
			return 0; // два ингридиента это хлб, т.е нет начинки и лиш ингридиенты
		}
		
		int i = 0;
		
		for (i = 0; i < ingrCount; i++) {
			int needIngr = (int)getBurger (burgerType - 1) [i];
			int ingr = (int)ingredients [i];
			if (needIngr != ingr) {
				return 0; //Один из ингредиентов недостаточен или лежит не в том порядке
			}
		}
		
		if (quality < 0) quality = 0;
		return quality;
	}
	
	/// <summary>
	/// Sums the prices of the recipe's ingredients for the one-based burgerId; for burgerId 1,
	/// recipe {2,10,1} gives 1 + 2 + 1 = 4.
	/// </summary>
	public int getBurgerPrice(int burgerId)
	{
		int price = 0;
		int[] burger = INSTANCE.getBurger (burgerId - 1);
		int count = burger.Length;
		for ( int i = 0; i < count; i ++) {
			price += ingredientPrices [(int)burger [i]];
		}
		return price; 
	}
}
