using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using OpenTK;
using System.Drawing;

namespace MeldeRix.Util
{
	// ========================================================================
	// ========================================================================
	// ========================================================================
	
	/// <summary>
	/// This class models a camera in a three-dimensional scene.
	/// Its parameters are based on the OpenGL des/criptions of a camera object.
	/// 
	/// Note that the class is basically one just big bundle of data, i.e.,
	/// its data fields are public and constructing and in-place modifying
	/// instantiations is highly discouraged. If you want to modify instances,
	/// call one of the sepcific, i.e., member named, methods.
	/// </summary>
	public class CameraView
	{
		// USEFUL STUFF
		#region USEFUL INTERNAL STUFF
		private const double MW_D2R	= (System.Math.PI/180.0); // convert degrees to radians
		private const double MW_MINNUM = 1e-08; // smallest significant value

		#endregion
		// =====================================================================

		// MEMBERS
		
		#region PUBLIC MEMBERS

		public float Left { get; private set; }
		public float Right { get; private set; }
		public float Top { get; private set; }
		public float Bottom { get; private set; }
		
		public Vectorf CameraCenter { get; internal set; }
		public Vectorf CameraEye { get; internal set; }
		public Vectorf CameraUpDir { get; internal set; }
		public float Far { get; private set; }
		public float Near { get; private set; }
		public int Height { get; private set; }
		public int Width { get; private set; }
        public bool IsOrtho { get { return true; } }
		
		#endregion
		// =====================================================================
		
		/// <summary>
		/// Sets all the variables to meaningful values (as far as they can). Pay
		/// attention to that the resulting values for the view frustum may not
		/// be wanted for a specific scene. So, when using this method, you may
		/// have to set some of the remaining view-frustum related variables
		/// manually. However, most of the time you should use one of the
		/// instance's update methods, instead.
		/// </summary>
		public CameraView()
		{
			// initial camera center and eye position
			CameraCenter = new Vectorf();
			// The eye starts off the center on the negative y side and slightly above, so the
			// initial view direction is not parallel to the up direction (0,0,1).
			CameraEye = new Vectorf(
				26.0f,	// 20 cm visible area y + 6 cm machine
				-140,
				1
			);
			CameraUpDir = new Vectorf(0,0,1);
			
			// Width and Height must be set before RefreshOrtho, which divides by them to keep the
			// aspect ratio.
			Width = 100;
			Height = 80;

			// temporary cube
			var bbox = new BoundingBoxf(
				new Vectorf(-10, -10, -10),
				new Vectorf(410, 110, 20)
			);
			
			// The static helpers are applied to this instance directly, not to a clone. A
			// degenerate box would leave the frustum at its default zero values.
			UpdateFarNearPlane(this, bbox);
		    RefreshOrtho(this, bbox);
		}
		
		/// <summary>
		/// This method produces a shallow copy of this instance. Any member of
		/// the clone can be safely changed without affecting the original ones.
		/// No precaution, however, is taken if the members itself contain
		/// references
		/// </summary>
		/// <returns>Returns the clone of the instance</returns>
		public CameraView Clone()
		{
			// Fields are copied one by one. The update methods below assign new vectors to the
			// clone rather than writing into the shared ones.
			return (CameraView) this.MemberwiseClone();
		}
		
		// =====================================================================

		// UPDATE METHODS
		#region PUBLIC UPDATE METHODS
		
		/// <summary>
		/// This method returns a clone that's zoomed in such a way that it
		/// completeley visualizes a bounding-box.
		/// If some watch content and window size change the composition, this
		/// method should be called to update the view in such a way that all
		/// watches are visible as whole.
		/// </summary>
		/// <returns>Updated clone of this instance</returns>
		public CameraView FitToScreen(BoundingBoxf bbox)
		{
			CameraView refreshedView = this.Clone();
			
			// A degenerate box, meaning an infinite, NaN or near-zero diagonal, returns this
			// unchanged rather than a half-updated clone.
			if (!RefreshOrtho(refreshedView, bbox)) {
				return this;
			}
			
			// This keeps the old viewing direction, but the eye ends up one box diagonal away from
			// the center. Example: diagonal 10, direction (0,-1,0), center at the origin gives
			// (0,-10,0).
			Vectorf oldViewDirection = CameraEye - CameraCenter;
			oldViewDirection.Normalize();
			oldViewDirection.MultiplyThis(bbox.Diagonal);
			oldViewDirection.AddThis(CameraCenter);
			
			// Shifting by the center offset moves the eye together with the new center. The eye
			// ends at bbox.Center plus the direction times the diagonal.
			Vectorf newToOldPos = bbox.Center - CameraCenter;
			
			refreshedView.CameraCenter = bbox.Center;
			refreshedView.CameraEye = oldViewDirection + newToOldPos;

			return refreshedView;
		}
		
		/// <summary>
		/// This method returns a clone that updates the far and near plane of
		/// the platte cube diagonal.
		/// </summary>
		/// <returns>The updated clone of this instance.</returns>
		public CameraView UpdateFarNearPlane(BoundingBoxf bbox) {
            CameraView clone = Clone();

            if (!UpdateFarNearPlane(clone, bbox))
            {
                return this;
            }

            return clone;
		}

        private static bool UpdateFarNearPlane(CameraView view, BoundingBoxf bbox)
        {
            float diag = bbox.Diagonal;

            // Infinite, NaN or near-zero diagonals are rejected so the planes never collapse or
            // become non-finite.
            if (Single.IsInfinity(diag) || Single.IsNaN(diag) || Math.Abs(diag) < MW_MINNUM)
                return false;

            // The planes are symmetric around the eye, so geometry behind the eye is also kept.
            // Example: DiagonalVector (3,4,0) and center at the origin give a length of 25, so
            // Near is -25 and Far is 25.
            view.Near = -(5 * bbox.DiagonalVector + bbox.Center).Length;
			view.Far = (5 * bbox.DiagonalVector + bbox.Center).Length;

            return true;
        }

		/// <summary>
		/// This method returns a clone that updates the top, right, bottom and
		/// left values to fit to the width, height and center of the given
		/// bounding box without changing the aspect ratio.
		/// </summary>
		/// <param name="bbox">The bounding box to fit.</param>
		/// <returns>The updated clone of this instance.</returns>
		public CameraView RefreshOrtho(BoundingBoxf bbox) {
			CameraView clone = Clone();

			if (!RefreshOrtho(clone, bbox))
			{
				return this;
			}

			return clone;
		}
		
		private static bool RefreshOrtho(CameraView view, BoundingBoxf bbox)
		{
			float bboxdiag = bbox.Diagonal;
			
			// This is the same guard as for the far and near planes; false makes the public
			// overload return this.
			if (Single.IsInfinity(bboxdiag) || Single.IsNaN(bboxdiag) || Math.Abs(bboxdiag) < MW_MINNUM)
                return false;
			
			if (view.IsOrtho) {
				float virtualWidth, virtualHeight;
				
				// The shorter window side shows exactly one diagonal and the longer side is
				// stretched by the aspect ratio. Example: 100x80 pixels and diagonal 10 give a
				// width of 12.5 and a height of 10, so Left is -6.25 and Top is 5.
				if (view.Width > view.Height) {
					// depends on aspect
					virtualWidth = bboxdiag * view.Width / view.Height;
					virtualHeight = bboxdiag;
				} else {
					virtualWidth = bboxdiag;
					virtualHeight = bboxdiag * view.Height / view.Width;
				}
				
				// The frustum is always symmetric around the camera center. Zoom relies on this
				// when it scales the borders about zero.
				view.Left = -virtualWidth / 2;
				view.Right = virtualWidth / 2;
				view.Bottom = -virtualHeight / 2;
				view.Top = virtualHeight / 2;
			}
			return true;
		}

	    /// <summary>
	    /// Modifies the camera eye pos s.t. it is panned by the 
	    /// screen vector given.
	    /// </summary>
	    /// <param name="from">Screen coordinates.</param>
	    /// <param name="to">Screen coordinates.</param>
	    /// <returns>The clone of this instance with updated member
	    /// variables</returns>
		public CameraView PanGlobal(Vector2f from, Vector2f to)
		{
			// The pixel delta is scaled into frustum units before panning.
			return PanLocal(VectorScreenToLocal(to - from));
		}

	    /// <summary>
	    /// Modifies the camera eye pos s.t. it is panned by the 
	    /// screen vector given. The average speed of movement is one pixel per
	    /// pixel of mouse movement.
	    /// </summary>
	    /// <param name="delta">Screen deltas.</param>
	    /// <returns>The clone of this instance with updated member
	    /// variables</returns>
		
		
		public CameraView PanLocal(Vector2f delta)
		{

			Vectorf CamEye = this.CameraEye;
			Vectorf CamCenter = this.CameraCenter;

			Vectorf CamUpNew = new Vectorf(this.CameraUpDir);
			// The horizontal pan axis is perpendicular to both the up direction and the eye-center
			// line. It is normalized only after the cross product, so its length does not depend
			// on the eye distance.
			Vectorf TotalHorDir = Vectorf.CrossProduct(CamUpNew, CamEye - CamCenter);
			TotalHorDir.Normalize();
			CamUpNew.Normalize();

			// Both deltas are negated, so the camera moves opposite to the given delta.
			TotalHorDir = TotalHorDir * -delta.X;
			CamUpNew = CamUpNew * -delta.Y;

			Vectorf FinalMoveVec = TotalHorDir + CamUpNew;

			CameraView clone = this.Clone();
			// Eye and center move by the same vector, so the view direction and distance stay
			// unchanged.
			clone.CameraEye = CamEye + FinalMoveVec;
			clone.CameraCenter = CamCenter + FinalMoveVec;

			return clone;
		}

        public CameraView RotateCameraUpDir(float angleRad)
        {
            Vectorf oldCamUp = new Vectorf(this.CameraUpDir);
            // The up direction is rolled about the eye-center line by angleRad, given in radians.
            Vectorf newCamUp = RotateAroundVec(oldCamUp, this.ViewDirection, angleRad);

            CameraView clone = this.Clone();
            clone.CameraUpDir = newCamUp;

            return clone;
        }
		
		/// <summary>
		/// Modifies the camera eye and center pos for the camera to rotate
		/// around the camera center some angle around the three coordinate
		/// axis. The rotations are done in order. First, around the z-axis, then
		/// around the x-axis and lastly around the y-axis
		/// axis.
		/// </summary>
		/// <param name="deltaXAngle">The rotation around the x-axis.</param>
		/// <param name="deltaYAngle">The rotation around the y-axis.</param>
		/// <param name="deltaZAngle">The rotation around the z-axis.</param>
		/// <returns>The clone of this instance with updated member
		/// variables</returns>
		public CameraView Rotate(Vectorf rotCenter, float deltaXAngle,
			float deltaYAngle, float deltaZAngle)
		{
			CameraView clone = this.Clone();

			Vectorf eye = this.CameraEye;
			Vectorf center = this.CameraCenter; 
			
			Vectorf rotCenterCenterTemp = center;
			Vectorf rotCenterEyeTemp = eye;
			Vectorf up = this.CameraUpDir;
			
			Vectorf rotCenterCenter = new Vectorf(rotCenterCenterTemp);
			Vectorf rotCenterEye = new Vectorf(rotCenterEyeTemp);
			Vectorf Up = new Vectorf(up);
			Vectorf UPTEMP = up;
			
			Vectorf vDir = rotCenterEyeTemp - rotCenterCenterTemp;

			// This axis is built from the up and view direction before any rotation. The X and Y
			// rotations below therefore use the axes from before the Z rotation.
			Vectorf verticalAxis = UPTEMP % vDir;
			
			// The eye is made relative to the camera center and the center relative to rotCenter.
			// Both offsets are added back in this order after rotating.
			rotCenterEye -= rotCenterCenterTemp;
			rotCenterCenter -= rotCenter;

			// Z-Rotation
			if (deltaZAngle != 0) {

				vDir = eye - center;
				// Angles arrive in degrees. 0.017453292 is pi/180.
				deltaZAngle = 0.017453292f*deltaZAngle;

				float co = (float)System.Math.Cos(deltaZAngle);
				float so = (float)System.Math.Sin(deltaZAngle);

				rotCenterEye = RotateAroundVec(rotCenterEye, vDir, co, so);
				rotCenterCenter = RotateAroundVec(rotCenterCenter,
					vDir, co, so);
				Up = RotateAroundVec(Up, vDir, co, so);

			}

			// X-Rotation
			deltaXAngle = 0.017453292f*deltaXAngle;
			float rotXcos = (float)System.Math.Cos(deltaXAngle);
			float rotXsin = (float)System.Math.Sin(deltaXAngle);

			// Y-Rotation
			deltaYAngle = 0.017453292f*deltaYAngle;
			float rotYcos = (float)System.Math.Cos(deltaYAngle);
			float rotYsin = (float)System.Math.Sin(deltaYAngle);

			rotCenterEye = RotateAroundVec(rotCenterEye, verticalAxis,
				rotXcos, rotXsin);
			rotCenterEye = RotateAroundVec(rotCenterEye, UPTEMP,
				rotYcos, rotYsin);

			rotCenterCenter = RotateAroundVec(rotCenterCenter,
				verticalAxis, rotXcos, rotXsin);
			rotCenterCenter = RotateAroundVec(rotCenterCenter,
				UPTEMP, rotYcos, rotYsin);

			Up = RotateAroundVec(Up, verticalAxis, rotXcos, rotXsin);
			Up = RotateAroundVec(Up, UPTEMP, rotYcos, rotYsin);

			rotCenterCenter += rotCenter;
			// The eye is rebuilt from its offset to the already rotated center.
			rotCenterEye = rotCenterEye + rotCenterCenter;

			// for getting normal translation if rotating downside up
			// there is a problem with the camera up and the right orientation
			if (rotCenterCenter == rotCenterEye)
			{
				return this;
			}

			// Set the values for return
			clone.CameraCenter = rotCenterCenter;
			clone.CameraEye = rotCenterEye;
			clone.CameraUpDir = Up;
			
			return clone;
		}

		/// <summary>
		/// Modifies the virtual width of the CameraView, i.e., changes the left
		/// and right borders to fit closely around to the given virtual visible
		/// width. This is done conserving the aspect ratio.
		/// </summary>
		/// <param name="virtualWidth">The new virtual width.</param>
		/// <returns>The clone of this instance with updated member
		/// variables</returns>
		public CameraView SetVirtualWidth(float virtualWidth)
		{
			// Example: a current width of 20 and a target of 10 give Zoom(0.5). A current width of
			// zero divides by zero.
			float factor = virtualWidth/this.GetVirtualWidth();
			return Zoom(factor);
		}

		/// <summary>
		/// Gets the virtual width of the CameraView, i.e., calculates how wide
		/// it is in virtual units. Hint: If you want to calculate the virtual
		/// width of a Window, i.e., system.Drawing.window, you should set the
		/// parameter Width or Height to the actual pixels you get from the
		/// graphical platform*.GetWidth()/Height accordingly.
		/// </summary>
		/// <returns>The virtual width</returns>
		public float GetVirtualWidth()
		{
			return Right - Left;
        }

		/// <summary>
		/// Modifies the virtual height of the CameraView, i.e., changes the top
		/// and bottom borders to fit closely around to the given virtual visible
		/// height. This is done conserving the aspect ratio.
		/// </summary>
		/// <param name="virtualHeight">The new virtual height.</param>
		/// <returns>The clone of this instance with updated member
		/// variables</returns>
		public CameraView SetVirtualHeight(float virtualHeight)
		{
			float factor = virtualHeight/this.GetVirtualHeight();
			return Zoom(factor);
		}
		
		/// <summary>
		/// Gets the virtual height of the CameraView, i.e., calculates how high
		/// it is in virtual units. Hint: If you want to calculate the virtual
		/// height of a Window, i.e., system.Drawing.window, you should set the
		/// parameter Width or Height to the actual pixels you get from the
		/// graphical platform*.GetWidth()/Height accordingly.
		/// </summary>
		/// <returns>The virtual height</returns>
		public float GetVirtualHeight()
		{
			return Top - Bottom;
		}

		/// <summary>
		/// Updates all three vectors describing the Camera.
		/// </summary>
		/// <param name="eye"> vector describing the camera eye position</param>
		/// <param name="ctr"> vector describing the camera center position</param>
		/// <param name="up"> vector describing the camera up vector</param>
		/// <returns>A clone of this instance with updated member
		/// variables</returns>
		public CameraView SetEyeCenterUp(Vectorf eye, Vectorf ctr, Vectorf up)
		{
			CameraView clone = this.Clone();
			clone.CameraEye = eye;
			clone.CameraCenter = ctr;
			clone.CameraUpDir = up;

			return clone;
		}

		/// <summary>
		/// The view frustum is multiplied by a zoom factor.
		/// </summary>
		/// <param name="factor">The factor.</param>
		/// <returns>A clone of this instance with updated member
		/// variables</returns>
		public CameraView Zoom(float factor)
		{
			CameraView clone = this.Clone();

			if (this.IsOrtho) {
				// All four borders scale about zero, which keeps the view centered because
				// RefreshOrtho made them symmetric.
				clone.Left = factor * this.Left;
				clone.Top = factor * this.Top;
				clone.Right = factor * this.Right;
				clone.Bottom = factor * this.Bottom;
			}

			return clone;
		}
		
		/// <summary>
		/// The view frustum is multiplied by a zoom factor. The zoom center is
		/// the mouse position given.
		/// </summary>
		/// <param name="factor">The zoom factor to be scaled with.</param>
		/// <param name="mousePosition">The position of the mouse relative to the
		/// client control.</param>
		/// <returns>A clone of this instance with updated member variables</returns>
		/// <seealso cref="Zoom"></seealso>
		public CameraView ZoomToPosition(float factor, Vector2f mousePosition)
		{
			// The mouse point is panned to the screen center, the view is zoomed, and then it is
			// panned back. The pan back uses the zoomed clone's scale, so the world point under
			// the mouse stays under it.
			CameraView clone = this.PanLocal(-this.VectorScreenToLocal(
				mousePosition-GlobalCenter));
			
			CameraView clone2 = clone.Zoom(factor);
			
			return clone2.PanLocal(clone2.VectorScreenToLocal(mousePosition-
				GlobalCenter));
		}

		/// <summary>
		/// Multiplies this view by a transformation matrix
		/// </summary>
		/// <param name="transformationMatrix">The transformation matrix</param>
		/// <returns>The updated clone of this instance</returns>
		public CameraView MultiplyMatrix(ref Matrix4 transformationMatrix)
		{
			CameraView clone = this.Clone();

			Vector4 center = new Vector4(this.CameraCenter.X,
				this.CameraCenter.Y, this.CameraCenter.Z, 1);

			Vector4 eye = new Vector4(this.CameraEye.X, this.CameraEye.Y,
				this.CameraEye.Z, 1);

			Vector4 upDir = new Vector4(this.CameraUpDir.X, this.CameraUpDir.Y,
				this.CameraUpDir.Z, 0);

			// Eye and center use w = 1 and take the matrix translation. The up direction uses w =
			// 0 and only gets the linear part.
			center = Vector4.Transform(center, transformationMatrix);
			eye = Vector4.Transform(eye, transformationMatrix);
			upDir = Vector4.Transform(upDir, transformationMatrix);

			clone.CameraCenter = new Vectorf(center.X,
				center.Y, center.Z);

			clone.CameraEye = new Vectorf(eye.X, eye.Y,
				eye.Z);

			clone.CameraUpDir = new Vectorf(upDir.X, upDir.Y,
				upDir.Z);

			return clone;
		}

		#endregion
		// =====================================================================
		private static Vectorf worldCenter = new Vectorf(0.0f, 0.0f, 0.0f);

		public static Vectorf WorldCenter
		{
			get { return worldCenter; }
		}

		// PRIVATE METHODS
		#region PRIVATE METHODS
		// NOTATION
		// ........
		//	*Screen coordinates mean coordinates relative to the top left
		//	corner of a client control. Therefore, they range from
		//	0/0 (the top left corner of the client control) to
		//	height/width of the client control (usually
		//	the right lower corner of the control).
		//
		//	*Local or global coordinates both mean coordinates relative to
		//	the camera center of the view frustum and can normally be
		//	interpreted with the same size as our graphical environment.

		private Vector2f PositionLocalToWorld(Vector2f pos)
		{
			//Transformation
			float x = (pos.X - Left)/((Right-Left)/Width);
			float y = (pos.Y - Top)/((Bottom-Top)/Height);

			return new Vector2f(x, y);
		}

		private Vector2f GlobalCenter
		{
			// This is the pixel center of the client area, used as the pan origin for screen
			// positions.
			get { return new Vector2f(Width*0.5f, Height*0.5f); }
		}

		private Vector2f LocalCenter
		{
			get { return new Vector2f((Right+Left)*0.5f, (Top+Bottom)*0.5f); }
		}

		private Vector2f PositionScreenToLocal(Vector2f pos)
		{
			//Transformation
			float x = pos.X*((Right-Left)/Width) + Left;
			float y = pos.Y*((Bottom-Top)/Height) + Top;

			return new Vector2f(x, y);
		}
		
		/// <summary>
		/// Unlike PositionScreenToLocal, no Left/Top offset is added, because this converts a
		/// difference and not a position.
		/// </summary>
		private Vector2f VectorScreenToLocal(Vector2f pos)
		{
			//Transformation
			float x = pos.X*((Right-Left)/Width);
			float y = pos.Y*((Bottom-Top)/Height);

			return new Vector2f(x, y);
		}

		private Vector2f VectorLocalToScreen(Vector2f pos)
		{
			//Transformation
			float x = pos.X/((Right-Left)/Width);
			float y = pos.Y/((Bottom-Top)/Height);

			return new Vector2f(x, y);
		}

		private Vectorf RotateAroundVec(Vectorf p, Vectorf d, double a)
		{
			float ca = (float)System.Math.Cos(a);
			float sa = (float)System.Math.Sin(a);
			
			return RotateAroundVec(p, d, ca, sa);
		}

		private Vectorf RotateAroundVec(Vectorf p, Vectorf d, float ca, float sa)
		{
			// The axis is normalized here, so callers may pass any non-zero length, such as an
			// unscaled eye-center difference.
			d = d.Normalized();
			
			var u = d.X;
			var v = d.Y;
			var w = d.Z;
			
			// This is the rotation matrix for angle a about the unit axis (u,v,w), with cos and
			// sin supplied by the caller.
			return new Vectorf(
				p.X*(u*u+ca*(1-u*u))+ p.Y*(u*(1-ca)*v+w*sa)+p.Z*(u*(1-ca)*w-v*sa),
				p.X*(u*(1-ca)*v-w*sa)+ p.Y*(v*v+ca*(1-v*v))+p.Z*(v*(1-ca)*w+u*sa),
				p.X*(u*(1-ca)*w+v*sa)+ p.Y*(v*(1-ca)*w-u*sa)+p.Z*(w*w+ca*(1-w*w))
			);
		}

		private float Aspect
		{
			get { return Width / (float)Height; }
		}

		/// <summary>
		/// Sets two different vectors to describe a camera location and
		/// orientation.
		/// </summary>
		/// <param name="viewDirection"> the vector containing the desired
		/// camera direction</param>
		/// <param name="newUp"> the vector containing the desired
		/// camera up vector</param>
		/// <returns>A clone of this instance with updated member
		/// variables</returns>
		public CameraView SetViewDirUp(Vectorf viewDirection, Vectorf newUp)
		{

			Vectorf center = CameraCenter;
			Vectorf eye = CameraEye;
			// Normalize is called on the parameters themselves.
			viewDirection.Normalize();
			newUp.Normalize();

			float distance = ~(eye-center);

			CameraView clone = this.Clone();

			// The center is kept. The eye is placed at the old distance behind the center along
			// viewDirection, which therefore points from eye toward center.
			clone.CameraEye = center - distance * viewDirection;
			clone.CameraUpDir = newUp;

			return clone;
		}
		
		#endregion
		//======================================================================

		/// <summary>
		/// This method produces a new object, that is a linear in-between
		/// interpolation of the this instance's one and the given view.
		/// This means, the your camera can fly from your current position/view
		/// to a new one.
		/// </summary>
		/// <param name="nextView">The view you want to fly to.</param>
		/// <param name="factor">
		/// The interpolation factor, where 0 is your current view and 1 the new
		/// nextView.
		/// </param>
		/// <returns>
		/// Returns a clone of this instance linearly interpolating between it and
		/// nextView
		/// </returns>
		internal CameraView Interpolate(CameraView nextView, float factor)
		{
			CameraView clone = this.Clone();

			// Every field is blended linearly: factor 0 gives this view, 1 gives nextView. The
			// blended up direction is not renormalized.
			clone.Top += (factor * (nextView.Top - this.Top));
			clone.Bottom += (factor * (nextView.Bottom - this.Bottom));
			clone.Left += (factor * (nextView.Left - this.Left));
			clone.Right += (factor * (nextView.Right - this.Right));
			clone.Far += (factor * (nextView.Far - this.Far));
			clone.Near += (factor * (nextView.Near - this.Near));

			clone.CameraCenter += (factor * (nextView.CameraCenter -
				this.CameraCenter));

			clone.CameraEye += (factor * (nextView.CameraEye - this.CameraEye));
			
			clone.CameraUpDir += (factor * (nextView.CameraUpDir -
				this.CameraUpDir));
			return clone;
		}

		public Vectorf ViewDirection
		{
			get { return CameraEye - CameraCenter; }
		}
		
		/// <summary>
		/// This method is supposed to be called if the target window size
		/// changes.
		/// The resulting view will not change in size, but the aspect ratio will.
		/// </summary>
		/// <param name="newWidth">New target width area.</param>
		/// <param name="newHeight">New target height area.</param>
		public void UpdateSize(int newWidth, int newHeight)
		{
			// Unlike the other methods, this one changes the instance in place. Example: a height
			// going from 80 to 160 gives vExp 0.5, so the eye moves 0.5 units along the view line
			// and Left/Right are scaled by xratio*0.5.
			float xratio = newWidth / (float)Width;
			float yratio = newHeight / (float)Height;
			float vExp = 1.0f / yratio;
			Vectorf ViewLine= CameraEye-CameraCenter;

			ViewLine.Normalize();
			CameraEye += ViewLine*vExp;

			if (IsOrtho)
			{
				Left = xratio*vExp*Left;
				Right = xratio*vExp*Right;
			}

			// Width and Height are replaced last because the ratios above need the old values.
			this.Width = newWidth;
			this.Height = newHeight;
		}
		
		public override string ToString()
		{
			return
				string.Format("F: {0}, N: {1}, E: {2}, C: {3}, U: {4}",
					this.Far, this.Near, this.CameraEye, this.CameraCenter,
					this.CameraUpDir) + Environment.NewLine +
				"VD: " + this.ViewDirection + ", CP: " +
					this.ViewDirection * this.CameraUpDir + Environment.NewLine +
				"L: " + this.Left + ", R: " + this.Right + ", T: " + this.Top +
					", B: " + this.Bottom;
		}

	    /// <summary>
	    /// Rotates or pans with the given parameters. Similar to SpaceExplorer
	    /// input. Rotates around the world center.
	    /// The given value arrays should hold the x,y,z axis, in order.
	    /// </summary>
		internal CameraView SpaceMouseInput(Vectorf trans, Vectorf rot)
		{
			// The input is translated first, then rotated about the world center using the
			// translated view.
			CameraView clone = this.ViewerTranslate(trans);
			clone = clone.ViewerRotate(WorldCenter, rot);
			
			return clone;
		}
		
		/// <summary>
		/// Translation / panning of camera with Rotation out of SpaceMouse rot
		/// input.
		/// </summary>
		/// <param name="translation"> the vector containing the translation info needed to
		///	translate the camera as specified in one value array </param>
		/// <returns>A clone of this instance with updated member
		/// variables</returns>
		private CameraView ViewerTranslate(Vectorf translation)
		{

			// Zero-length input returns this without cloning.
			if (~translation == 0.0f)
			{
				return this;
			}

			CameraView clone = this.Clone();
			
			// Here 'center' holds CameraEye and 'eye' holds CameraCenter, so viewLine matches
			// ViewDirection (eye minus center).
			Vectorf center = CameraEye;
			Vectorf eye = CameraCenter;
			Vectorf up = CameraUpDir;
			Vectorf viewLine = center - eye;

			// project input onto plane
			Vectorf orthoLine = up % viewLine;

			// vary clippingplane distance
			float width = (float)Right - (float)Left;
			float height = (float)Top - (float)Bottom;
			// One unit of input moves each border by 1/2500 of the frustum width or height.
			// Example: a width of 20 gives 0.008 per unit of translation.Z.
			float factor = 2500.0f;

			width /= factor;
			height /= factor;

			// now 2500 inputs + 2500 outputs per full width/height
			// factor = 1200 for SpaceExplorer with 600dpi and 12nullnull counts
			//			per inch
			// factor = 1200 for SpaceExpres with 900dpi and 12nullnull counts
			//			per inch
   
			// camera motion factor is zooming factor temporarily
			Vector2f pos1 = new Vector2f((float)Left, (float)Bottom);
			Vector2f pos2 = new Vector2f((float)Right, (float)Top);
			
			// The pan speed scales with the frustum diagonal. Example: 12.5 by 10 gives about
			// 16.0/2500 = 0.0064 per input unit.
			double opFactor = ~(pos2 - pos1) / factor;

			if (IsOrtho)
			{
				// different cameras are handled

				clone.Left -= width * translation.Z;
				clone.Right += width * translation.Z;
				clone.Bottom -= height * translation.Z;
				clone.Top += height *  translation.Z;
			}
			
			orthoLine /= orthoLine.Length;
			up /= up.Length;
			viewLine /= viewLine.Length;

			translation = translation.X * orthoLine * -1 +
				translation.Y * up * -1;

			// The X and Y input is mapped onto the screen plane and scaled by the frustum size, so
			// panning feels the same at any zoom level.
			translation *= (float)opFactor;
	
			clone.CameraEye += translation;
			clone.CameraCenter += translation;

			return clone;
		}

		/// <summary>
		/// Rotation of the Camera Center.
		/// </summary>
		/// <param name="rotation"> the vector
		///	containing the rotation info needed to rotate the camera as
		/// specified in one value array. </param>
		/// <returns>A clone of this instance with updated member
		/// variables</returns>
		private CameraView ViewerRotate(Vectorf rotCenter, Vectorf rotation)
		{

			if (~rotation == 0.0f)
			{
				return this;
			}

			CameraView clone = this.Clone();

			// The input is divided by 5 and then converted from degrees to radians below.
			rotation /= 5.0f; // divider for speed

			// rotation is done around center and up-vector
			Vectorf rotTempCenter = new Vectorf(CameraCenter);
			Vectorf rotTempEye = new Vectorf(CameraEye);
			Vectorf up2 = new Vectorf(CameraUpDir);
			
			Vectorf rotCenter2 = new Vectorf(rotTempCenter);
			Vectorf rotEye = new Vectorf(rotTempEye);
			Vectorf rotUp = new Vectorf(up2);
			
			Vectorf up3 = up2;
			
			// These axes are taken once before rotating, so all three rotations of eye, center and
			// up use the same unrotated axes.
			Vectorf vDir = rotTempEye - rotTempCenter;
			Vectorf hDir = up3 % vDir;

			rotEye -= rotTempCenter;
			rotCenter2 -= rotCenter;

			// x-axis rotation
			rotEye = RotateAroundVec(rotEye, hDir, 
				0.017453292f*rotation.X);
			// The two negations cancel, so this rotates by +rotation.Y degrees.
			rotEye = RotateAroundVec(rotEye, up3,-0.017453292f*-rotation.Y);
			rotEye = RotateAroundVec(rotEye, vDir, 
				-0.017453292f*rotation.Z);

			rotCenter2 = RotateAroundVec(rotCenter2, hDir, 
				0.017453292f*rotation.X);
			rotCenter2 = RotateAroundVec(rotCenter2, up3, 
				-0.017453292f*-rotation.Y);
			rotCenter2 = RotateAroundVec(rotCenter2, vDir, 
				-0.017453292f*rotation.Z);

			rotUp = RotateAroundVec(rotUp, hDir, 
				0.017453292f*rotation.X);
			rotUp = RotateAroundVec(rotUp, up3,-0.017453292f*-rotation.Y);
			rotUp = RotateAroundVec(rotUp, vDir, 
				-0.017453292f*rotation.Z);

			//rotationcenter-vector was at (0, 0, 0)
			rotCenter2 += rotCenter;
			rotEye = rotEye + rotCenter2;

			// Set the values for return
			clone.CameraCenter = rotCenter2;
			clone.CameraEye = rotEye;
			clone.CameraUpDir = rotUp;

			return clone;
		}

		/// <summary>
		/// Snaps to the screen. The given rectangle is zoomed to fit to the
		/// screen
		/// </summary>
		/// <param name="rectangle">The rectangle to maintain</param>
		/// <returns>An updated clone of this instance</returns>
		public CameraView ZoomToWindow(Rectangle rectangle)
		{
			return ZoomToWindow(rectangle, ZoomToRectOptions.KeepLongestSide);
		}
		
		/// <summary>
		/// Snaps to the screen. The given rectangle is zoomed to fit to the
		/// screen
		/// </summary>
		/// <param name="rectangle">The rectangle to maintain</param>
		/// <param name="options">You can specify here whether you want to keep
		/// the width of the rectangle fix or the height</param>
		/// <returns>An updated clone of this instance</returns>
		public CameraView ZoomToWindow(Rectangle rectangle,
			ZoomToRectOptions options)
		{
			return ZoomToWindow(new RectangleF(rectangle.X, rectangle.Y,
				rectangle.Width, rectangle.Height), options);
		}
		
		/// <summary>
		/// Snaps to the screen. The given rectangle is zoomed to fit to the
		/// screen
		/// </summary>
		/// <param name="rectangle">The rectangle to maintain</param>
		/// <returns>An updated clone of this instance</returns>
		public CameraView ZoomToWindow(RectangleF rectangle)
		{
			return ZoomToWindow(rectangle, ZoomToRectOptions.KeepLongestSide);
		}
		
		/// <summary>
		/// Keeps the same rotation and translation, but zooms to the given
		/// window, so that the window will be visible as whole.
		/// </summary>
		/// <param name="rectangle">The rectangle to be snapped to.</param>
		/// <param name="options">The options to zoom.</param>
		/// <returns>A clone of the instance object with updated member
		/// variables.</returns>
		public CameraView ZoomToWindow(RectangleF rectangle,
			ZoomToRectOptions options)
		{
			// center window center
			Vector2f WindowCenter = new Vector2f(
				rectangle.X + 0.5f*rectangle.Width,
				rectangle.Y + 0.5f*rectangle.Height);

			// move window on center on screen center
			CameraView clone = PanLocal(-VectorScreenToLocal(WindowCenter -
				GlobalCenter));

			// so all that's left is to zoom in
			switch (options)
			{
				case ZoomToRectOptions.KeepHeight:
					// A zero-height rectangle returns this, discarding the pan.
					if (rectangle.Height == 0.0f)
					{
						return this;
					}
					// The factor is rectangle pixels over window pixels. Example: a 40-pixel-high
					// rectangle in an 80-pixel window halves the frustum.
					float f2 = rectangle.Height/clone.Height;

					return clone.Zoom(f2);

				case ZoomToRectOptions.KeepWidth:
					if (rectangle.Width == 0.0f)
					{
						return this;
					}
					float f1 = rectangle.Width/clone.Width;

					return clone.Zoom(f1);
				case ZoomToRectOptions.KeepLongestSide:
					// Equal sides fall through to KeepHeight.
					if (rectangle.Width > rectangle.Height)
						return ZoomToWindow(rectangle, ZoomToRectOptions.KeepWidth);
					else
						return ZoomToWindow(rectangle, ZoomToRectOptions.KeepHeight);
				default:
					throw new System.ArgumentException(
						MemberName.For(() => options));
			}
		}

		/// <summary>
		/// Rotates around a given center by the given rotation angles.
		/// </summary>
		/// <param name="rotationCenter">The rotating center.</param>
		/// <param name="rotationAxis">The rotation axis.</param>
        /// <param name="angle">The angle about that you want to rotate in degrees.</param>
        /// <returns>A CameraView from the rotated position.</returns>
		public CameraView RotateAround(Vectorf rotationCenter,
			Vectorf rotationAxis, float angle)
		{
			CameraView clone = this.Clone();
			
			// The angle is given in degrees and converted to radians here.
			angle = (float)(MW_D2R * angle);
			
			Vectorf oldCamCenter = CameraCenter - rotationCenter;

			// The center offset, view direction and up direction are all rotated by the same
			// negated angle, so the view keeps its shape.
			Vectorf newCamCenter =
				RotateAroundVec(oldCamCenter, rotationAxis, -angle);
			
			Vectorf newViewDir =
				RotateAroundVec(ViewDirection, rotationAxis, - angle);
			
			Vectorf newUp =
				RotateAroundVec(CameraUpDir, rotationAxis, - angle);
			
			clone.CameraCenter = rotationCenter + newCamCenter;
			// The eye is rebuilt from the rotated center plus the rotated view direction, which
			// keeps the eye distance.
			clone.CameraEye = clone.CameraCenter + newViewDir;
			clone.CameraUpDir = newUp;
			
			return clone;
		}

	    /// <summary>
	    /// Returns an ortho projection matrix calculated using the view frustum of this view.
	    /// </summary>
        /// <returns></returns>
	    public Matrix4 GetOrthoMatrix()
	    {
	        // This is the usual orthographic projection in OpenTK's layout, with the translation
	        // terms in the last row.
	        float tx = (Right + Left) / (Left - Right);
	        float ty = (Top + Bottom) / (Bottom - Top);
	        float tz = (Far + Near) / (Near - Far);

	        var result = new Matrix4(
				2/(Right - Left), 0, 0, 0,
				0, 2/(Top - Bottom), 0, 0,
				0, 0, -2/(Far - Near), 0,
				tx, ty, tz, 1f);
			
	        return result;
	    }
	    /// <summary>
	    /// Returns a look-at view matrix calculated from the camera eye, center and up direction.
	    /// </summary>
	    /// <returns></returns>
        public Matrix4 GetLootAtMatrix()
	    {
	        // The camera looks from the eye toward the center. The third column stores the negated
	        // forward axis.
	        var zaxis = (CameraCenter - CameraEye).Normalized();
	        var xaxis = Vectorf.CrossProduct(zaxis, CameraUpDir.Normalized()).Normalized();
	        var yaxis = Vectorf.CrossProduct(xaxis, zaxis);

	        var e = (-CameraEye);
            // The last row holds the negated eye position expressed along the three camera axes.
            var result = new Matrix4(xaxis.X, yaxis. X, -zaxis.X, 0, xaxis.Y, yaxis.Y, -zaxis.Y, 0, xaxis.Z, yaxis.Z, -zaxis.Z, 0, e * xaxis, e * yaxis, e * -zaxis, 1);
            return result;
	    }

		public enum ZoomToRectOptions
		{
			KeepHeight = 0,
			KeepWidth = 1,
			KeepLongestSide = 2,
		}
	}
	
	// ========================================================================
	// ========================================================================
	// ========================================================================
}
