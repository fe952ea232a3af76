/*
 * A serializable holder for an item's score, which the level builder sets for each item.
 */
using System;

[Serializable]
public class ItemAtr
{
    public int score;
}
