/*
 * Collects every Engine under this object and links each one to this manager and the fuel manager.
 * It also merges their power and noise into one averaged result on request, and pushes a requested
 * power to all engines.
 */
using UnityEngine;

public class EnginesManager : MonoBehaviour {

	public FuelManager fuelManager;
	public Engine[] engines ;

	
	private void Awake () {

		engines = this.GetComponentsInChildren<Engine>();
		int i = 0;

		foreach(Engine engine in engines)
		{
			engine.engineManager = this;
			engine.fuelManager = fuelManager;
			// The index follows the order that GetComponentsInChildren returns.
			engine.engineIndex = i;
			i++;
		}
	}
	
	public EnginePowerResult getPowerFactor () {
		EnginePowerResult result = new EnginePowerResult();
		result.powerFactor = 0;
		result.powerBalance = 0;
		result.powerLeft = 0;
		result.powerRight = 0;
		result.numberOfEngineWorking = 0;


		foreach (Engine e in engines) {
			float power = e.getResultPower();
			// Started engines add a further balanceFactor*0.5 below, and balance is not divided by
			// the engine count like the other sums.
			result.powerBalance += e.balanceFactor * power * 0.5f;
			result.powerFactor += power;
			// A balanceFactor of 1 or more counts as the right side, anything below it as the
			// left.
			if(e.balanceFactor >= 1.0f)
				result.powerRight += power;
			else
				result.powerLeft += power;

			if(e.CurrentEngineState == Engine.EngineState.Started)
			{
				result.numberOfEngineWorking++;
				result.powerBalance += e.balanceFactor * 0.5f;
			}

			result.noiseData.add (e.getNoiseData());
		}
		// Each side is averaged over half the engines: four engines of power 1, two of them on the
		// right, give powerRight 2/2 = 1.
		result.powerLeft /= engines.Length/2.0f;
		result.powerRight /= engines.Length/2.0f;
		result.powerFactor /= engines.Length;
		result.noiseData.Equalize (engines.Length);
		return result;
	}	

	public void setAveragePowerRequested(float requestPower) {
		foreach (Engine e in engines) 
        {
			e.requestPower = requestPower;
        }
	}


	public Engine this [int key]
	{
		get {return engines[key];}
	}

	
	public struct EnginePowerResult 
	{
		public float powerLeft;
		public float powerRight;
		public float powerFactor;
		public float powerBalance;
		public Engine.EngineNoiseData noiseData;
		public int numberOfEngineWorking;
	}

    public Engine.EngineNoiseData getReplayNoiseData()
    {
        Engine.EngineNoiseData result = new Engine.EngineNoiseData();

        foreach (Engine e in engines)
        {

            result.add(e.getNoiseData());
        }

        result.Equalize(engines.Length);
        return result;
    }
}
