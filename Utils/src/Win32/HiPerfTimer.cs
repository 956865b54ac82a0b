using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Win32 {
	//Provides access to the the WIN32 High Performance timer
	internal class HiPerfTimer {
		/// <summary>
		/// Kernel32 calls resolve only on Windows; on other platforms the first call throws.
		/// </summary>
		[DllImport("Kernel32.dll")]private static extern
			bool QueryPerformanceCounter(out long lpPerformanceCount);

		[DllImport("Kernel32.dll")]private static extern
			bool QueryPerformanceFrequency(out long lpFrequency);

		private long startTime, stopTime;
		private long freq;

		// Constructor
		public HiPerfTimer(){
			startTime = 0;
			stopTime  = 0;

			// The frequency is fixed at boot, so it is read once; a false result means no
			// high-resolution counter.
			if(QueryPerformanceFrequency(out freq) == false){
				// high-performance counter not supported
				throw new Win32Exception();
			}
		}

		// Start the timer
		public void Start(){
			// lets do the waiting threads there work
			System.Threading.Thread.Sleep(0);

			QueryPerformanceCounter(out startTime);
		}

		// Stop the timer
		public void Stop(){
			QueryPerformanceCounter(out stopTime);
		}

		//returns the duration of the timer (in seconds)
		public double Duration{
			// Reading Duration overwrites stopTime with the current count, so it reports time up
			// to now, not up to Stop.
			get{
				QueryPerformanceCounter(out stopTime);
				// Ticks divided by ticks per second; e.g. 3,000,000 ticks at 10,000,000 per second
				// is 0.3 s.
				return (double) (stopTime- startTime) / freq;
			}
		}

	}
}
