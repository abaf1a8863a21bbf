/*
 * A serializable enum of common shader texture property names, with Other for any other name.
 */
using UnityEngine;
using System;

namespace GARRITIX{
[Serializable]
    public enum CommonShaderProperties
    {
		_MainTex,
        _BumpMap,
        _Cube,
        _DecalTex,
        _Detail,
        _ParallaxMap,
        Other
    }
}
