/*
 * Holds a Thread built from an ActionRunner body or from the virtual Run, plus an Idle/Active flag
 * that only Suspend changes after construction; static helpers cover sleeping, interrupt checks,
 * main-thread dispatch and starting tasks.
 */
using System;
using System.Threading;
namespace App.Core{
public class WorkerThread{Thread thread;
ThreadState state;
	public static void Sleep(long a)
{
StreamProcessor.BufferState.Throttle((int)a,887,796);
}
public static bool WasInterrupted()
{
// If Throttle(0) throws ThreadInterruptedException the result is true; any other exception
// propagates.
bool a=false;
try{StreamProcessor.BufferState.Throttle(0,612,527);
}
catch(ThreadInterruptedException){a=true;
}
return a;}
public ThreadState GetState(){ return state;}
	public WorkerThread(ActionRunner a)
{
state=ThreadState.Idle;
thread=new Thread(a.ThreadBody);
}
	public WorkerThread()
{
state=ThreadState.Idle;
// Run is virtual, so a subclass override becomes the thread body.
thread=new Thread(new ThreadStart(Run));
}
public static void InvokeOnMainThread(Action a)
{
LogWriterHost.Dispatcher.Invoke(a);
}
public void SetName(string a){NumericWrapper.SetThreadName<string,Thread>(thread,a,31,73);}
/// <summary>
/// Compares against the mutable static levels at call time; values other than 2, 1 or 0 leave the
/// priority unchanged.
/// </summary>
public void SetPriority(int a)
{
if(a==HighLevel){TimeoutFaultException.SetThreadPriority<Thread>(thread,ThreadPriority.AboveNormal,'\u01FA',462);}
else if(a==MediumLevel)
{TimeoutFaultException.SetThreadPriority<Thread>(thread,ThreadPriority.Normal,'\u037B',847);
}
else if(a==LowLevel){thread.Priority=ThreadPriority.BelowNormal;}}
public void Suspend(){state=ThreadState.Active;TokenDecoder.SetBackground<Thread>(thread,'\u0165',309);
}
public void Start()
{
StreamAdapter.StartThread<Thread>(thread,734,648);
}
	public virtual void Run()
{
TokenDecoder.SetBackground<Thread>(thread,'\u0100',336);
}
	public static System.Threading.Tasks.Task<TResult>CreateTask<TResult>(System.Func<TResult>a)
{
var b=new System.Threading.Tasks.Task<TResult>(a);
SyncHelper.RunTask<System.Threading.Tasks.Task>(b,221,186);
return b;
}
	public enum ThreadState{Idle,Active}
public static int HighLevel=2;
public static int MediumLevel=1;
public static int LowLevel=0;
}}
