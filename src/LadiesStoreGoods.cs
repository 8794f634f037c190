/*
 * Public-field record for one store entry; its strings start empty and its item list starts
 * non-null, so fresh instances can be filled directly.
 */
using System;
using System.Collections.Generic;

public class LadiesStoreGoods {
	public int id;
	public int label;
	public int currency;
	public int price;
	public int agio;
	public string title = String.Empty;
	public string subtitle = String.Empty;
	public string desc = String.Empty;
	public List<ItemDesc> items = new List<ItemDesc>();

}
