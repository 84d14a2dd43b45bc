/*
 * Declares a class holding only twelve nested enum types, whose members take implicit int values
 * from 0 in declaration order. Eleven of them have fifteen members and one has fourteen. Several
 * member lists repeat exactly, yet each enum is its own type, so values pass between them only
 * through explicit casts.
 */
using UnityEngine;

public class Cryptoxxkelrmmf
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
	/// Fourteen members, without the trailing f5 of the otherwise matching list above, so its
	/// values stop at be = 13 and casting 14 gives an unnamed value.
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
	/// The region around these last four declarations only folds them in the editor.
	/// </summary>
	public enum kkwelkrjellwlekrjlwelkvlwkerjlkaslkjelkzxcjrfwkernlvkjslkwerjl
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
