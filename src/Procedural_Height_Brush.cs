/*
 * Declares serializable option sets as plain enums with no logic of their own; each type only
 * names a fixed list of choices.
 */
using UnityEngine;

[System.Serializable]
public enum select_mode_enum
{
    free,
    select
}

[System.Serializable]
public enum raycast_mode_enum
{
    Hit,
    Height
}

[System.Serializable]
public enum rotation_mode_enum
{
    Local,
    World
}

[System.Serializable]
public enum smooth_method_enum
{
    lerp,
    smoothstep,
    clamp
}

[System.Serializable]
public enum subfilter_mode_enum
{
    strength,
    smooth,
    lerp
}

[System.Serializable]
public enum subfilter_output_enum
{
    max,
    min,
    average,
    add,
    subtract
}

/// <summary>
/// Members take implicit values from their order, so Automatic is 0 and Colormap is 8; inserting or
/// reordering members changes what any stored integer maps to.
/// </summary>
[System.Serializable]
public enum resolution_mode_enum
{
    Automatic,
    Heightmap,
    Splatmap,
    Tree,
    Detailmap,
    Object,
    Units,
    Custom,
    Colormap
}
