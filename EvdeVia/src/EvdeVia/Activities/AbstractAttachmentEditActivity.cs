using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Graphics;
using Android.Net;
using Android.Provider;
using Android.Views;
using Android.Widget;
using EvdeVia.Data.Contract;
using EvdeVia.Fragments;
using EvdeVia.Utils;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.DataContract;
using Uri = Android.Net.Uri;

namespace EvdeVia.Activities
{


    /// <summary>
    /// Can add a new attachment. Designed to be used when creating a new Post
    /// or when editing an existing Post.
    /// A UserProfile upload is considered an 'add' rather than an edit
    /// operation and does not derive from this class.
    /// </summary>
    public abstract class AbstractAttachmentEditActivity: BaseActionBarActivity, IHasActionModeAttachments
    {
        /// <summary>
        /// File the camera app writes to; it is set before the camera intent starts and read and
        /// cleared when the result returns.
        /// </summary>
        Java.IO.File imageOutput;
        HorizontalScrollView attachmentsHorizontalScrollView;
        LinearLayout attachmentsContainerView;
        Com.Actionbarsherlock.View.ActionMode actionMode;

        const int CameraAppRequestCode = 1;
        const int GalleryRequestCode = 2;


        /// <summary>
        /// Entity ID of the entity that will be associated with a new entity. This 
        /// is used when creating new post (the post ID is the one we are interested in)
        /// or when editing an existing post (post ID)
        /// </summary>
        protected abstract int EntityId { get; }

        /// <summary>
        /// Entity type, this is the REST API entity type, example posts, post etc.
        /// </summary>
        protected abstract string EntityType { get; }

        /// <summary>
        /// The content view layout of attachment editing activity.
        /// </summary>
        protected abstract int ContentViewLayout { get; }




        public JalleNia.Mobile.SharedCode.DataContract.ICheckableList<Attachment> CheckableList {
            get { return checkedAttachments; }
        }
        /// <summary>
        /// Each value stays null until the thumbnail view is created by the callback, so every
        /// lookup by view must allow for null.
        /// </summary>
        readonly Dictionary<NewAttachment, ImageView> newAttachments = new Dictionary<NewAttachment, ImageView> ();
        readonly Dictionary<Attachment, ImageView> currentAttachments = new Dictionary<Attachment, ImageView> ();
        /// <summary>
        /// Server attachments removed in this session; StoreAttachments deletes them on the server
        /// in one batch.
        /// </summary>
        readonly List<Attachment> deletedAttachments = new List<Attachment> ();

        readonly JalleNia.Mobile.SharedCode.DataContract.ICheckableList<Attachment> checkedAttachments =
            new JalleNia.Mobile.SharedCode.DataContract.BaseCheckableList<Attachment>();

        /// <summary>
        /// Initializes a new instance of the <see cref="EvdeVia.Activities.AbstractAttachmentEditActivity"/> class.
        /// </summary>
        protected AbstractAttachmentEditActivity ()
        {
        
        }




        /// <summary>
        /// First method called when the activity is started. Sets up the view, window 
        /// features and action bar. Call base.OnCreate(bundle) before setting up
        /// the layout in custom subtypes.
        /// </summary>
        /// <param name="bundle">Bundle.</param>
        protected override void OnCreate (Bundle bundle)
        {
            // The content view must be set before the FindViewById calls below, or they return
            // null.
            base.OnCreate (bundle);       
            this.SetContentView (ContentViewLayout);
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.Hide();


            attachmentsHorizontalScrollView = FindViewById<HorizontalScrollView> (Resource.Id.attachments_scroll);
            // The strip stays hidden until the first attachment is added.
            attachmentsHorizontalScrollView.Visibility = ViewStates.Gone;
            attachmentsContainerView = FindViewById<LinearLayout> (Resource.Id.attachments_container);
        }

        protected void AddAttachment (Attachment attachment)
        {
            // Registered with a null view first; the callback below replaces it with the created
            // ImageView, so Add throws if the same attachment is added twice.
            currentAttachments.Add (attachment, null);
        
            attachmentsHorizontalScrollView.Visibility = ViewStates.Visible;
            AttachmentService.AddAttachment2View (attachment, this, attachmentsContainerView,
                a => new AttachmentActionClickListener (a, this),
                (a, imageView) => {
                    currentAttachments[a] = imageView;
                    // The tag holds the scaled URL so the image loader can match a late download
                    // to the view that asked for it.
                    using (var tag = new Java.Lang.String (attachment.ScaledUrl))
                    imageView.Tag = tag;
                    var drawable = ImageLoader.DefaultRequestImage (new System.Uri (attachment.ScaledUrl), new ImageWrapper (imageView, this));
                    // Falls back to the gallery icon when the loader gives no image right away.
                    imageView.SetImageDrawable (drawable ?? Resources.GetDrawable (Android.Resource.Drawable.IcMenuGallery));
                });
        }

        protected void AddAttachment (NewAttachment newAttachment)
        {
            newAttachments.Add (newAttachment, null);
            attachmentsHorizontalScrollView.Visibility = ViewStates.Visible;
            AttachmentService.AddAttachment2View (newAttachment, this, attachmentsContainerView,
                attachment => new AttachmentActionClickListener (attachment, this),
                (attachment, imageView) => {
                    newAttachments[attachment] = imageView;
                    imageView.Tag = attachment.Url;
                    imageView.SetImageURI (attachment.Uri);
                });
        }

        /// <summary>
        /// Creates the new attachment - holds a reference to the FLIE on the SD card
        /// as well as all the information we need to know to be able to add
        /// the attachment into DB (posting ID, name, URL etc).
        /// </summary>
        /// <returns>The new attachment.</returns>
        /// <param name="postId">Post identifier.</param>
        /// <param name="attachmentUri">Attachment URI.</param>
        /// <param name="fileName">File name.</param>
        protected NewAttachment CreateNewAttachment (int postId, Uri attachmentUri, string fileName, string filePath)
        {
            return new NewAttachment {
                Uri = attachmentUri,
                PostId = postId,
                Name = fileName,
                FilePath = filePath
            };
        }

        /// <summary>
        /// Ends the action mode only when nothing is checked any more, so a partial delete or
        /// uncheck keeps it open.
        /// </summary>
        protected void FinishActionMode ()
        {
            if (actionMode != null && !checkedAttachments.HasCheckedItems) {
                actionMode.Finish ();
                actionMode = null;
            }
        }

        #region IActionBarSherlock

        protected static void SetCheckedState (View v, bool isChecked)
        {
            v.SetBackgroundColor (isChecked ? Color.LightGray : Color.Transparent);
        }

        public bool OnActionItemClicked (Com.Actionbarsherlock.View.ActionMode p0, Com.Actionbarsherlock.View.IMenuItem item)
        {
            var menuItemId = (NorrimexActionMenuItemId)item.ItemId;
            switch (menuItemId) {
            case NorrimexActionMenuItemId.Delete:
                // Copied first because UnCheck below changes the checked list while this loop
                // runs.
                List<Attachment> copy = new List<Attachment> (checkedAttachments.CheckedItems);
                foreach (Attachment attachment in copy) {
                    ImageView imageView;
                    var newAttachment = attachment as NewAttachment;
                    if (newAttachment != null) {
                        // New attachments exist only on the device, so they are dropped locally
                        // and never sent to the server for deletion.
                        imageView = newAttachments [newAttachment];
                        newAttachments.Remove (newAttachment);
                    } else {
                        imageView = currentAttachments [attachment];
                        currentAttachments.Remove (attachment);
                        // Existing server attachments are remembered here so StoreAttachments can
                        // delete them later.
                        deletedAttachments.Add (attachment);
                    
                    }
                    attachmentsContainerView.RemoveView (imageView);
                    checkedAttachments.UnCheck (attachment);
                }

                FinishActionMode ();
                return true;
            }
            return false;
        }

        public bool OnCreateActionMode (Com.Actionbarsherlock.View.ActionMode p0, Com.Actionbarsherlock.View.IMenu menu)
        {
            NorrimexActionBarMenu.Add (menu, NorrimexActionMenuItem.Delete);
            return true;
        }

        public void OnDestroyActionMode (Com.Actionbarsherlock.View.ActionMode p0)
        {
            // The views of new and existing attachments are reset to unchecked here.
            checkedAttachments.UnCheckAll ();
            foreach (var pair in newAttachments) {
                if (pair.Value == null)
                    continue;
                SetCheckedState (pair.Value, false);
            }
            foreach (var pair in currentAttachments) {
                if (pair.Value == null)
                    continue;
                SetCheckedState (pair.Value, false);
            }
            // Cleared so the next click starts a new action mode instead of reusing a finished
            // one.
            actionMode = null;
        }

        public bool OnPrepareActionMode (Com.Actionbarsherlock.View.ActionMode p0, Com.Actionbarsherlock.View.IMenu p1)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Action: Add a new attachment - starts the camera or gallery application.
        /// </summary>
        protected void AddAttachment ()
        {
            NorrimexDialog.SelectImageSource (this, 
                (source) => {
                switch (source) {
                case ImageSource.Camera:
                    AnalyticsTracker.SendEvent ("Attachment", "Press", "Camera", null);
                    var attachmentIntent = new Intent (MediaStore.ActionImageCapture);
                    // Photos go to a JalleNia folder under the public Pictures directory, and the
                    // folder is created on first use.
                    var storageDir = new Java.IO.File (Android.OS.Environment.GetExternalStoragePublicDirectory 
                        (Android.OS.Environment.DirectoryPictures), "JalleNia");
                    if (!storageDir.Exists ()) {
                        storageDir.Mkdirs ();
                    }
                    // A timestamp name with one-second resolution, e.g. IMG_20240131_154502.jpg;
                    // two shots in the same second get the same name.
                    imageOutput = new Java.IO.File (storageDir.Path + Java.IO.File.Separator + 
                        "IMG_" + DateTime.Now.ToString ("yyyyMMdd_HHmmss") + ".jpg");
                    // With ExtraOutput set, the camera writes the full image to this file instead
                    // of returning it in the result intent.
                    attachmentIntent.PutExtra (MediaStore.ExtraOutput, Android.Net.Uri.FromFile (imageOutput));
                    StartActivityForResult (attachmentIntent, CameraAppRequestCode);
                    break;
                case ImageSource.Gallery:
                    AnalyticsTracker.SendEvent ("Attachment", "Press", "Gallery", new Java.Lang.Long (0));
                    Intent galleryIntent = new Intent ();
                    galleryIntent.SetType ("image/*");
                    galleryIntent.SetAction (Intent.ActionGetContent);
                    StartActivityForResult (Intent.CreateChooser (galleryIntent, "Select photo"), GalleryRequestCode);
                    break;
                } 
            });
       }

        /// <summary>
        /// Uploads new attachments, then deletes removed ones, adding each upload result to
        /// resultAttachments. Matching deleted IDs are removed from that list only when the batch
        /// delete reports success.
        /// </summary>
        protected void StoreAttachments(IJalleNiaServiceClient jalleNiaServiceClient, int entityId, List<Attachment> resultAttachments)
        {
            if (newAttachments.Count > 0) {
                foreach (NewAttachment attachment in newAttachments.Keys) {
                    // Each file is opened from its stored path and closed after its upload; an
                    // upload that throws stops the rest.
                    using (var stream = new FileStream (attachment.FilePath, FileMode.Open)) {
                        Attachment result = jalleNiaServiceClient.AddAttachment (EntityType, entityId, attachment.Name, stream);
                        resultAttachments.Add (result);
                    }
                }
            }
            if (deletedAttachments.Count > 0) {
                if (jalleNiaServiceClient.DeleteAttachments (EntityType, deletedAttachments.Select (a => a.Id).ToList ())) {
                    resultAttachments.RemoveAll (a => deletedAttachments.Any (da => a.Id == da.Id));
                }
            }
        }

        /// <summary>
        /// Main method which takes an image as content returned from the 
        /// gallery or camera apps on the device.
        /// Called when an Intent (camera and gallery apps) return a result.
        /// </summary>
        /// <param name="requestCode">Request code.</param>
        /// <param name="resultCode">Result code.</param>
        /// <param name="data">Data.</param>
        protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult (requestCode, resultCode, data);
            // A cancelled or failed pick leaves imageOutput set, and the next camera request
            // overwrites it.
            if (resultCode != Result.Ok)
                return;
            switch (requestCode) {
            case CameraAppRequestCode:
                Toast.MakeText (this, imageOutput.ToString (), ToastLength.Long).Show ();
                // Reads the name and path of the file the camera app wrote, then releases it.
                AddAttachment (CreateNewAttachment (EntityId, Uri.FromFile (imageOutput), imageOutput.Name, imageOutput.AbsolutePath));
                imageOutput.Dispose ();
                imageOutput = null;
                break;
            case GalleryRequestCode:
                Android.Net.Uri selectedImage = data.Data;
                Toast.MakeText (this, selectedImage.ToString (), ToastLength.Long).Show ();
                // Queries the content provider for the display name, so the attachment keeps the
                // name the user saw in the gallery.
                var cursor = ContentResolver.Query (selectedImage,
                                 new [] { "_display_name" }, null, null, null);
                int nameIndex = cursor.GetColumnIndex ("_display_name");
                cursor.MoveToFirst ();
                string fileName = cursor.GetString (nameIndex);
                AddAttachment (CreateNewAttachment (EntityId, selectedImage, 
                    fileName, AttachmentService.GetRealPathFromUri (this, selectedImage)));
                break;
            }
        }

        /// <summary>
        /// Gets the new attachment names added so far.
        /// </summary>
        /// <returns>The new attachment names.</returns>
        protected IEnumerable<string> GetNewAttachmentNames ()
        {
            return newAttachments.Select (a => a.Key.Name).ToList ();
        }

        #region Attachment Click logic

        /// <summary>
        /// Toggles the tapped attachment's checked state, then starts the action mode on the first
        /// check and finishes it when the last one is cleared.
        /// </summary>
        private class AttachmentActionClickListener: Java.Lang.Object, View.IOnClickListener
        {
            readonly AbstractAttachmentEditActivity context;
            readonly Attachment attachment;

            public AttachmentActionClickListener (Attachment attachment, AbstractAttachmentEditActivity context)
            {
                this.attachment = attachment;
                this.context = context;
            }

            public void OnClick (View v)
            {
                bool isChecked = context.CheckableList.Toggle (attachment);
                AbstractAttachmentEditActivity.SetCheckedState (v, isChecked);
                if (context.CheckableList.HasCheckedItems) {
                    if (context.actionMode == null) {
                        context.actionMode = context.StartActionMode (context);
                    }
                } else {
                    context.FinishActionMode ();
                }
            }
        }
        #endregion
    }
}
