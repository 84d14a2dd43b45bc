/*
 * Declares a class that holds only nested enum types, with no fields, methods or other members. No
 * enum sets explicit values, so each member takes its position as its int value, starting at 0.
 * Several enums carry identical member lists but stay separate types. Their names differ by only a
 * character or two, so the exact name decides which type and which members are meant.
 */
using UnityEngine;

public class Crpytokkemfselr
{
    /// <summary>
    /// Fifteen members, so values run from 0 (ek) to 14 (ki). Inserting or reordering members
    /// shifts every later value, which matters wherever these are stored or compared as ints.
    /// </summary>
    public enum kelkqlemvlkwjrlkjslwkehrlkwjlkvjlkwxjlrkjlxkcjlfksdlkrelwkerjl
    {
        ek,
		vj,
        ei,
        fj,
		el,
		xk,
        di,
        rj,
        bi,
        xj,
        dk,
        d9,
        xc,
        f3,
        ki,
    }
    /// <summary>
    /// Same members and values as the enum above but a distinct type, so moving a value between the
    /// two needs an explicit cast through int.
    /// </summary>
    public enum kelkqlemvlkwjrlkjslwkehrlkwjnkvjlkwxjlrkjlxkcjlfksdlkrelwkerjl
    {
        ek,
		vj,
        ei,
        fj,
		el,
		xk,
        di,
        rj,
        bi,
        xj,
        dk,
        d9,
        xc,
        f3,
        ki,
    }
    public enum kelkqlemvlkwjrlkjslwkejrlkwjlkvjlkwejlrkjlxkcjlfksdlkrelwkerjl
    {
        j1,
		gg,
        tt,
        vg,
        ef,
        tg,
        cc,
		rg,
        hh,
        kk,
		cf,
		ee,
        xx,
        df,
        gh,
    }
    public enum kelkqlemvlkwjrlkjslwkejrlkwjlkvjlkwxjirkjlxkcjlfksdlkrelwkerjl
    {
        j1,
		gg,
        tt,
        vg,
        ef,
        og,
        cc,
		rg,
        hh,
        kk,
		cf,
		ee,
        xx,
        df,
        gh,
    }
    public enum kelkqlemvlkwjrlkjslwkejrlkwjlkvjlkwxjlrkjlxkcjlfksdlkrelwkerjl
    {
        ek,
		vk,
        di,
        fj,
        eh,
        ci,
        j9,
        ej,
        rn,
        vx,
        j1,
        l5,
        kk,
        dt,
        hi,
    }
    /// <summary>
    /// Has fourteen members, one fewer than the matching list further down that ends in f5, so its
    /// highest named value is be at 13.
    /// </summary>
    public enum kelkqlemvlkwjrlkjslykehrlkwjlkvjlkwxjlrkjlxkcblfksdlkrelwkerjl
    {
        o2,
        co,
        xx,
        rg,
        td,
        vv,
        y7,
        e3,
        xy,
        uu,
        df,
        a2,
        cc,
        be,
    }
    public enum kelkqlemvlkwjrlkjslykehrlkwjlkvjlkwxjlrkjlxkcjlfksdlkrelwkerjl
    {
        ek,
		vj,
        ei,
        fj,
		el,
		xk,
        di,
        rj,
        bi,
        xj,
        dk,
        d9,
        xc,
        f3,
        ki,
    }

    public enum kelkqlemvlkwjrlxjslwkejrlkwjlkvjlkwejlrkjlxkcjlfksdlkrelwkerjl
    {
        k9,
		er,
        d4,
        dk,
        ke,
        dx,
        bb,
        ss,
        c4,
        da,
        hr,
        cd,
        vd,
        dt,
        oc,
    }
    #region ===============test========================
    /// <summary>
    /// The enclosing region only folds these declarations in the editor and changes nothing when
    /// compiled.
    /// </summary>
    public enum kkwelkrjellwlekrjlwelkvlwkerjlkaslkjelkzxcjrfwkernlvkjslkwerjl
    {
        id,
        kf,
        vk,
        ek,
        or,
        j5,
        i9,
        j3,
        ff,
        c5,
        y1,
        ss,
        cf,
        hm,
        kj,
    }
    public enum kkwelkrjellwlekrjlwelkvlwkerjlkaslkjelkzxcjrfwkernnvkjslkwerjl
    {
        o2,
        co,
        xx,
        rg,
        td,
        vv,
        y7,
        e3,
        xy,
        uu,
        df,
        a2,
        cc,
        be,
        f5,
    }
    public enum kkwelkrjellwlekrjlwelkvlwkerjlkaslkjelkzxcjrlwkernlvkjslkwerjl
    {
        ok,
        ee,
        r4,
        c5,
        ff,
        g5,
        y7,
        ww,
        k5,
        k1,
        hy,
        o0,
        j1,
        be,
        cc,
    }
    public enum kkwelkrjellwlekrjlwelkvlwkertlkaslkjelkzxcjrlwkernlvkjslkwerjl
    {
        o2,
        co,
        xx,
        rg,
        td,
        vv,
        y7,
        e3,
        xy,
        uu,
        df,
        a2,
        cc,
        be,
        f5,
    }
    #endregion
}
