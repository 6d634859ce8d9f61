/*
 * Runs queued camera commands on a background thread and animates the camera from its current view
 * to their combined result. AddAnimation appends a command under a lock on the queue and starts
 * the worker if none is running. The worker drains the queue in batches and applies every command
 * in order to a running target view. It then steps through interpolated views, setting each
 * through the interactor. Adding a command mid-animation sets interruptAnimation, which skips the
 * rest of that batch so the new commands continue from the last target.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Dynamic;
using System.Threading;
using MeldeRix.Util;

namespace MeldeRix.Graphics.CameraAnimation
{
    public class CameraAnimator
    {
        /// <summary>
        /// Pending commands; the list itself is the lock object shared by AddAnimation and the
        /// worker.
        /// </summary>
        private List<DecoratedCameraAnimatorCommand> cameraAnimations = new List<DecoratedCameraAnimatorCommand>();

        private readonly ICameraAnimatorInteractor cameraInteractor;

        internal CameraAnimator(ICameraAnimatorInteractor inter)
        {
            cameraInteractor = inter;
        }

        public void AddAnimation(ICameraAnimatorCommand animation, bool animate)
        {
            // True maps to 600 ms of animation and false to 0, which makes the worker jump
            // straight to each step view.
            AddAnimation(animation, animate? 600 : 0);
        }

        public void AddAnimation(ICameraAnimatorCommand animatorCommand, int animationLength)
        {
            lock (cameraAnimations)
            {
                // Set inside the lock so the request cannot be lost: the worker clears the flag
                // under the same lock before copying the queue.
                interruptAnimation = true;
                cameraAnimations.Add(new DecoratedCameraAnimatorCommand
                {
                    Command = animatorCommand,
                    AnimationLength = animationLength
                });
            }
            if (!isThreadRunning)
            {
                isThreadRunning = true;
                bgwCameraAnimator = new Thread(new ThreadStart(bgwCameraAnimator_DoWork));
                bgwCameraAnimator.Name = "CameraAnimatorThread";
                bgwCameraAnimator.Start();
            }
        }

        private class DecoratedCameraAnimatorCommand
        {
            internal int AnimationLength { get; set; }
            internal ICameraAnimatorCommand Command { get; set; }
        }

        #region Thread related stuff

        void bgwCameraAnimator_DoWork()
        {
            try
            {
                var currentView = GetCameraView();
                // Both are read once per worker thread. Later batches chain from the last target
                // view rather than the camera's actual position, and they keep using this bounding
                // box.
                var modelBoundingBox = GetBoundingBox();
                while (true)
                {
                    List<DecoratedCameraAnimatorCommand> commands;
                    lock (cameraAnimations)
                    {
                        if (cameraAnimations.Count == 0)
                        {
                            isThreadRunning = false;
                            break;
                        }
                        interruptAnimation = false;
                        // Copies and then clears, so commands added during the animation form the
                        // next batch.
                        commands = new List<DecoratedCameraAnimatorCommand>(cameraAnimations);
                        cameraAnimations.Clear();
                    }

                    int totalLength = 0;
                    foreach (var command in commands)
                    {
                        currentView = command.Command.UpdateView(modelBoundingBox, currentView);
                        // The batch uses the longest requested length; for example, lengths 0 and
                        // 600 give 600 ms.
                        totalLength = Math.Max(command.AnimationLength, totalLength);
                    }

                    var interpolator = new DefaultComplexInterpolator();
                    var source = GetCameraView();
                    var animations = interpolator.Interpolate(source, currentView);
                    foreach (var view in animations)
                    {
                        // Each interpolated view gets an equal share of the time; for example, 600
                        // ms over 10 views is 60 ms per view.
                        var stepLength = totalLength/(float) animations.Count;
                        var lengthL = 0F;
                        var stopWatch = Stopwatch.StartNew();
                        // Loops without waiting, blending from the batch's start view toward this
                        // step's view by the elapsed fraction, and sets the exact step view once
                        // the step time is reached. While interruptAnimation is set, this loop and
                        // every remaining step break at once.
                        while (true)
                        {
                            if (interruptAnimation)
                                break;
                            lengthL = stopWatch.ElapsedMilliseconds;
                            if (lengthL >= stepLength)
                            {
                                cameraInteractor.SetCameraView(view);
                                break;
                            }
                            cameraInteractor.SetCameraView(source.Interpolate(view, lengthL/stepLength));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Also runs when an exception ends the loop, so the next AddAnimation starts a
                // fresh thread.
                isThreadRunning = false;
            }
        }

        #endregion

        #region ICameraAnimationInteractor methodes

        private CameraView GetCameraView()
        {
            return cameraInteractor.GetCameraView();
        }

        internal BoundingBoxf GetBoundingBox()
        {
            return cameraInteractor.GetBoundingBox();
        }

        #endregion
        private Thread bgwCameraAnimator;
        private bool isThreadRunning;
        private Boolean interruptAnimation;
    }
}
