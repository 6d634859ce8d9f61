/*
 * Advances a simulated time value on a System.Timers.Timer. Each Elapsed tick measures the
 * wall-clock ticks since the previous tick, scales them by TimeFactor and adds the result to Time,
 * clamped to the end value or to a PlayUntil target. Play, PlayUntil, Pause, Stop and SetAtTime
 * change PlayerState, and its setter recomputes the three Is*Allowed flags. Every notifying setter
 * raises PropertyChanged, so listeners can bind to the player. Elapsed runs on thread-pool
 * threads, so these notifications can arrive off the caller's thread. The initial values and state
 * codes are read from EmbeddedValueReader.
 */
using System;
using System.Timers;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Threading;
using Holders;
using TISIS.Generator;

namespace ISOPlot2D
{
    /// <summary>
    /// Класс генератора значений для симуляции за указанное время с начала
    /// </summary>
    public class SimulationPlayer : INotifyPropertyChanged, IDisposable
    {
        private PlayerState _PlayerState;
        private bool _IsPlayAllowed;
        private bool _IsStepByStepAllowed;
        private bool _IsPauseAllowed;
        private double _Time;
        /// <summary>
        /// Stop resets Time to this value.
        /// </summary>
        private double _StartTimeSpan;
        /// <summary>
        /// Compared directly with Time, so this acts as the end value of Time, not as a length
        /// added to the start.
        /// </summary>
        private double _DurationSpan;
        private double _TimeFactor = EmbeddedValueReader.ReadDouble(1964);
        private System.Timers.Timer _Timer;
        /// <summary>
        /// DateTime ticks of the previous timer tick, or of the last Play or PlayUntil, used to
        /// measure each step.
        /// </summary>
        private long _TimerLastTicks;
        private double _PlayUntilTime;
        private PropertyChangedEventHandler _PropertyChanged;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public SimulationPlayer(double _StartTime, double _Duration, double _TimerInterval = 100)
        {
            // The interval is in milliseconds, 100 by default. The timer only starts in Play or
            // PlayUntil.
            _Timer = new System.Timers.Timer(_TimerInterval);
            _Timer.Elapsed += _CalculateValues;
            _StartTimeSpan = _StartTime;
            _DurationSpan = _Duration;
            Time = _StartTimeSpan;
            _PlayUntilTime = EmbeddedValueReader.ReadDouble(1972);
            // Set last, through the property, so the allowed flags are computed from it.
            PlayerState = (PlayerState)EmbeddedValueReader.ReadInt32(1980);
        }

        public PlayerState PlayerState
        {
            get => _PlayerState;
            set
            {
                _PlayerState = value;
                OnPropertyChanged();
                // The flag is an equality of two booleans. If the stored flag is nonzero, play is
                // allowed only in the stored state; if it is zero, play is allowed in every other
                // nonzero state.
                if (PlayerState != 0)
                {
                    IsPlayAllowed = (PlayerState == (PlayerState)EmbeddedValueReader.ReadInt32(1892)) == (EmbeddedValueReader.ReadInt32(1896) != 0);
                }
                else
                {
                    IsPlayAllowed = EmbeddedValueReader.ReadInt32(1900) != 0;
                }
                // The unsigned cast makes any negative state value compare as larger than the
                // stored one.
                IsStepByStepAllowed = (uint)PlayerState > (uint)EmbeddedValueReader.ReadInt32(1904);
                IsPauseAllowed = (int)_PlayerState == EmbeddedValueReader.ReadInt32(1908);
            }
        }
        public bool IsPlayAllowed
        {
            get => _IsPlayAllowed;
            set
            {
                _IsPlayAllowed = value;
                OnPropertyChanged();
            }
        }

        public bool IsStepByStepAllowed
        {
            get => _IsStepByStepAllowed;
            set
            {
                _IsStepByStepAllowed = value;
                OnPropertyChanged();
            }
        }

        public bool IsPauseAllowed
        {
            get => _IsPauseAllowed;
            set
            {
                _IsPauseAllowed = value;
                OnPropertyChanged();
            }
        }

        public double Time
        {
            get => _Time;
            set
            {
                _Time = value;
                OnPropertyChanged();
            }
        }

        public double TimeFactor
        {
            get => _TimeFactor;
            // Raises no notification. The new value is read on the next tick.
            set => _TimeFactor = value;
        }

        public void Play()
        {
            if (IsPlayAllowed)
            {
                _PlayUntilTime = EmbeddedValueReader.ReadDouble(1912);
                // Resetting the last tick before starting keeps the time spent paused out of the
                // first step.
                _TimerLastTicks = DateTime.Now.Ticks;
                _Timer.Start();
                PlayerState = (PlayerState)EmbeddedValueReader.ReadInt32(1920);
            }
        }

        public void PlayUntil(double _UntilTime)
        {
            if (IsStepByStepAllowed)
            {
                // An earlier target still ahead is completed at once. With Time 2, an old target
                // of 5 and PlayUntil(8), Time jumps to 5 and then plays toward 8.
                if (_PlayUntilTime > Time)
                {
                    Time = _PlayUntilTime;
                }
                _PlayUntilTime = _UntilTime;
                // A target at or before Time starts nothing and leaves the state unchanged.
                if (_PlayUntilTime > Time)
                {
                    _TimerLastTicks = DateTime.Now.Ticks;
                    _Timer.Start();
                    PlayerState = (PlayerState)EmbeddedValueReader.ReadInt32(1924);
                }
            }
        }

        public void SetAtTime(double _Time)
        {
            Time = _Time;
            // Moving the target to Time means a running step-mode tick sees it reached.
            _PlayUntilTime = Time;
            PlayerState = (PlayerState)EmbeddedValueReader.ReadInt32(1928);
        }

        /// <summary>
        /// Вспомогательный метод остановки симуляции
        /// </summary>
        public void Stop()
        {
            _PlayUntilTime = EmbeddedValueReader.ReadDouble(1932);
            // A tick handler already running on another thread can still finish after the timer
            // stops.
            _Timer.Stop();
            Time = _StartTimeSpan;
            PlayerState = (PlayerState)EmbeddedValueReader.ReadInt32(1940);
        }

        public void Dispose()
        {
            _Timer.Stop();
            // Once the handler is removed, a later Start no longer advances Time.
            _Timer.Elapsed -= _CalculateValues;
        }

        public void Pause()
        {
            // Pause is also accepted in one extra stored state, even when IsPauseAllowed is false.
            if (IsPauseAllowed || (int)_PlayerState == EmbeddedValueReader.ReadInt32(1944))
            {
                // The last tick is not reset here; Play and PlayUntil reset it when playback
                // resumes.
                _Timer.Stop();
                PlayerState = (PlayerState)EmbeddedValueReader.ReadInt32(1948);
            }
        }

        private void _CalculateValues(object sender, ElapsedEventArgs e)
        {
            var __Ticks = DateTime.Now.Ticks;
            // DateTime ticks are 100 ns, so a 5,000,000-tick gap is half a second of wall time
            // before scaling by the stored divisor and TimeFactor.
            var __dt = (__Ticks - _TimerLastTicks) / EmbeddedValueReader.ReadDouble(1952);
            var __CurLTime = Time;
            __CurLTime += __dt * TimeFactor;

            // Если производится симуляция всех данных
            if (_PlayerState == 0)
            {
                // The end check uses the value from the previous tick, so Stop runs one tick after
                // Time reaches the end; Time then keeps the start value set by Stop.
                if (Time >= _DurationSpan)
                {
                    Stop();
                }
                else
                {
                    // Clamping lets the next tick see Time at the end and stop.
                    Time = Math.Min(__CurLTime, _DurationSpan);
                }
            }
            // Если производится точная остановка симуляции в шаблоне за отрезок PlayUntil()
            else if ((int)_PlayerState == EmbeddedValueReader.ReadInt32(1960))
            {
                // Stop runs before the assignment below, so in this case Time ends as the smaller
                // of the advanced value and the target Stop stored, not the start value.
                if (Time >= _PlayUntilTime)
                {
                    Stop();
                }

                Time = Math.Min(__CurLTime, _PlayUntilTime);
            }

            // Saved after processing so the next step is measured from this tick.
            _TimerLastTicks = __Ticks;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var __Value = _PropertyChanged;
                PropertyChangedEventHandler __Comparand;
                // If another thread changes the field between the read and the exchange,
                // CompareExchange returns the newer value and the loop retries, so no handler is
                // lost.
                do
                {
                    __Comparand = __Value;
                    var __NewValue = (PropertyChangedEventHandler)Delegate.Combine(__Comparand, value);
                    __Value = Interlocked.CompareExchange(ref _PropertyChanged, __NewValue, __Comparand);
                } while (__Value != __Comparand);
            }
            remove
            {
                var __Value = _PropertyChanged;
                PropertyChangedEventHandler __Comparand;
                do
                {
                    __Comparand = __Value;
                    var __NewValue = (PropertyChangedEventHandler)Delegate.Remove(__Comparand, value);
                    __Value = Interlocked.CompareExchange(ref _PropertyChanged, __NewValue, __Comparand);
                } while (__Value != __Comparand);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The field is read once, so a handler removed concurrently cannot cause a null call.
            // CallerMemberName fills in the setter's property name, for example "Time".
            _PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
