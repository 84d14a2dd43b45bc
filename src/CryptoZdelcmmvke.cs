/*
 * Declares a class holding only twelve nested enum types with implicit int values from 0. Eleven
 * have fifteen members and one has fourteen. The same member lists recur under different names:
 * the enums inside the region repeat lists declared earlier in the class. Every enum is still its
 * own type and needs an explicit cast to exchange values.
 */
using UnityEngine;

public class Cryptozdelcmmvke
{
	public enum kelkqlemvlkwjrlkjslwkehrlkwjlkvjlkwxjlrkjlxkcjlfksdlkrelwkerjl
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
	/// Fourteen members, so the highest named value is be at 13, one short of the fifteen-member
	/// lists around it.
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
	/// Same members and values as the ek-to-hi enum above, but a separate type.
	/// </summary>
	public enum kkwelkrjellwlekrjlwelkvlwkerjlkaslkjelkzxcjrfwkernlvkjslkwerjl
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
	public enum kkwelkrjellwlekrjlwelkvlwkerjlkaslkjelkzxcjrfwkernnvkjslkwerjl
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
	#endregion
}
