/*
 * Parses the arguments as integers, prints any ControEvent raised while three pumper calls are fed
 * from them, then unsubscribes and repeats the last call.
 */
using System;
using ElnoRia;

int[] n = Array.ConvertAll(args, int.Parse);
StreamPumper pumper = new StreamPumperServer();
_IStreamPumperEvents_ControEventEventHandler handler = (lCtrlCode, lParam) => Console.WriteLine($"ControEvent {lCtrlCode} {lParam}");
pumper.ControEvent += handler;
pumper.PumpControl((uint)n[0], n[1], IntPtr.Zero);
pumper.Authentic((uint)n[2], n[3], IntPtr.Zero);
pumper.PostNotify((uint)n[4], n[5]);
pumper.ControEvent -= handler;
pumper.PostNotify((uint)n[4], n[5]);
