/*
 * Enumerations for the miner rope's action states and for the game's item types.
 */
using UnityEngine;


public enum STATE_Action
{
    
    TYPE_INIT,
    TYPE_IDE,
    TYPE_LAUCHE,
    TYPE_DRAP,
    TYPE_BOOM
}

public enum TYPE_ITEM
{
    TYPE_GOLD,
    TYPE_STONE,
    TYPE_DIAMOND,
    TYPE_QUESTION,
    TYPE_TNTBOOM,
    TYPE_MOUSE_NONE,
    TYPE_MOUSE_DIAMOND,
    TYPE_MOUSE_TNTBOOM
}
