/*
 * Declares a class that holds twelve nested enum types and nothing else, each with fifteen members
 * taking implicit int values 0 to 14. Many enum names here repeat names nested in the other
 * classes of this kind. Each is still a separate type reached through its outer class, so the
 * class prefix decides which list and values apply. A same-named enum in another class can carry
 * entirely different members.
 */
using UnityEngine;

public class Cryptottelslekjflse
{
    /// <summary>
    /// Unlike the enum of the same name in Crpytokkemfselr, which lists ek through ki, this one
    /// lists tj through tt. Code that switches outer class while keeping the enum name sees
    /// different members.
    /// </summary>
    public enum kelkqlemvlkwjrlkjslwkehrlkwjlkvjlkwxjlrkjlxkcjlfksdlkrelwkerjl
    {
        tj,
        ek,
		we,
        u9,
        tx,
        ct,
        em,
        i9,
        cx,
        yu,
        tn,
        yp,
        t9,
        xp,
        tt,
    }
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
        hg,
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
    /// <summary>
    /// Uses the ok-to-cc list that Crpytokkemfselr declares under a different enum name, so the
    /// same member names map to the same ints in both.
    /// </summary>
    public enum kelkqlemvlkwjrlkjslwkejrlkwjlkvjlkwxjirkjlxkcjlfksdlkrelwkerjl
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
    /// Differs from the list two enums above only at position 5 (jg instead of hg), so every shared
    /// member name keeps the same int value in both.
    /// </summary>
    public enum kelkqlemvlkwjrlkjslykehrlkwjlkvjlkwxjlrkjlxkcblfksdlkrelwkerjl
    {
        j1,
        gg,
        tt,
        vg,
        ef,
        jg,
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
}
