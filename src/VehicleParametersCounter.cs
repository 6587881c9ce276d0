/*
 * Keeps a running maximum per enum key in a static dictionary; each numeric type argument gets its
 * own dictionary. Register raises the stored value unless the key is set to ignore,
 * IgnoreRegisration sets that flag, and GetValue reads the result.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class VehicleParametersCounter<TNumericValue> where TNumericValue : IComparable<TNumericValue>{
	private class VehicleParameterValue{
		public VehicleParameterValue(){}
		public TNumericValue Value {get;set;}
		public bool IsIgnoring {get;set;}
	}
	private static readonly Dictionary<Enum,VehicleParameterValue> stats = new Dictionary<Enum, VehicleParameterValue>();
	// задать значение конкретного параметра
	public static void Register(Enum vehicleParameter, TNumericValue value){
		// New entries start at default, so for int a first value of -5 is not stored.
		if (!stats.ContainsKey(vehicleParameter)){
			stats[vehicleParameter] = new VehicleParameterValue();
		}
		// A value must compare strictly greater to replace the stored one: after 3 then 2, Value
		// stays 3.
		if (value.CompareTo(stats[vehicleParameter].Value) == 1 && stats[vehicleParameter].IsIgnoring == false)
			stats[vehicleParameter].Value = value;
	}
	
	public static void IgnoreRegisration(Enum vehicleParameter, bool active = true){
		if (!stats.ContainsKey(vehicleParameter)){
			stats[vehicleParameter] = new VehicleParameterValue();
		}		
		stats[vehicleParameter].IsIgnoring = active;
	}
	//  узнать значение конкретного параметра
	public static TNumericValue GetValue(Enum vehicleParameter){	//использовать только для конкретного запроса		
		// An unregistered key throws KeyNotFoundException.
		return stats[vehicleParameter].Value;
	}
}
