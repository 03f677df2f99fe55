/*
 * Runs a Windows Forms face recognition workflow: a live camera feed is shown, grayscale face
 * snapshots are captured in sets of ten, stored through SqlClient as JPEG bytes, read back to
 * train a recognizer, and matched against a newly captured face. Frames flow from Application.Idle
 * through ProcessImage into myImage, and the capture handler resizes them into MyControlArray in
 * preparation mode or imageBoxRecognition in recognition mode. Saving reads the ten captured
 * images plus the static FirstName, Surname and Id fields. Training must run GetRecordsFromDBII,
 * then PrepareImagesAndLabelsArrayDBVersion, then TrainingStart, because each step reads the state
 * the previous one fills. personIndex tracks which stored person the image browser shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.CvEnum;
using Emgu.CV.UI;
using System.Data.SqlClient;
using System.IO;
using System.IO.Ports;
using System.Linq;
using FaceRecognitionPCA.PCA;


namespace FaceRecognition
{
    public class MainForm : Form
    {

        /// <summary>
        /// Refilled from configuration by each GetConnection call.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Captured gray faces, indices 0 to 9, that the save methods encode and store.
        /// </summary>
        private ControlArray MyControlArray;
        /// <summary>
        /// Boxes that display pictures loaded back from the database.
        /// </summary>
        private PictureBoxControlArray picBoxControlArray;
        /// <summary>
        /// Next free slot in MyControlArray for btnCapture_Click; it runs from 0 to 10.
        /// </summary>
        private int buttonCount;
        /// <summary>
        /// Latest camera frame, written by ProcessImage and read by btnCapture_Click; null until
        /// the first frame arrives.
        /// </summary>
        private Image<Bgr, Byte> myImage;

        private Image<Bgr, Byte> image;
        private Capture capture = null;
        /// <summary>
        /// Training images laid out person by person, ten per person, parallel to grayImagesLabels.
        /// </summary>
        private Image<Gray, Byte>[] grayImages
        {
            get;
            set;
        }

        /// <summary>
        /// Label for the entry of grayImages at the same index.
        /// </summary>
        private string[] grayImagesLabels
        {
            get;
            set;
        }

        /// <summary>
        /// Null until TrainingStart runs, and btnRecognize_Click refuses to match before then.
        /// </summary>
        private EigenObjectRecognizer imageRecognizer
        {
            get;
            set;
        }

        /// <summary>
        /// Held in a field because the recognizer constructor takes it by reference.
        /// </summary>
        private MCvTermCriteria termCrit;

        /// <summary>
        /// Person details read by both save methods; nothing in this form assigns them.
        /// </summary>
        public static string FirstName;
        public static string Surname;
        public static string Id;
        /// <summary>
        /// Timestamp set just before each insert.
        /// </summary>
        private DateTime Date;

       
        //MY EMPLOYEE CLASS -II  
        public class EmployeeII
        {
           /// <summary>
           /// One row of the single-table Employee layout: identity, save time and ten JPEG
           /// pictures, with pic1 to pic10 matching columns Pict1 to Pict10.
           /// </summary>
           public string Id { get; set; }
            public string Name { get; set; }
            public string Surname { get; set; }

            public DateTime Date { get; set; }

            public byte[] pic1 { get; set; }

            public byte[] pic2 { get; set; }

            public byte[] pic3 { get; set; }

            public byte[] pic4 { get; set; }

            public byte[] pic5 { get; set; }

            public byte[] pic6 { get; set; }

            public byte[] pic7 { get; set; }

            public byte[] pic8 { get; set; }

            public byte[] pic9 { get; set; }

            public byte[] pic10 { get; set; }
        }


        //MY EMPLOYEE CLASS -I
        public class Employee
        {
            /// <summary>
            /// One row of the Employees and Images join: a person's identity and one of their
            /// pictures, so a person with ten pictures gives ten of these.
            /// </summary>
            public string Id  { get; set; }
            public string Name { get; set;}
            public string Surname { get; set; }

            public DateTime Date { get; set; }

            public byte[] pic { get; set;}
        }

        /// <summary>
        /// Filled by GetRecordFromDB and indexed by GetImageData(int).
        /// </summary>
        private List<Employee> employeeRecord;
        /// <summary>
        /// All single-table records, refreshed by GetRecordsFromDBII; the image browser and
        /// training both read it.
        /// </summary>
        private List<EmployeeII> employeeRecordII;
        /// <summary>
        /// btnCapture_Click checks preparationMode, then recognitionMode, to decide where a
        /// captured face goes.
        /// </summary>
        private bool recognitionMode = false;
        private bool preparationMode;
        private bool trainingMode = true;
        private bool CameraOn;
        private bool Playing;

        /// <summary>
        /// Zero-based position of the person shown in the image browser, kept within 0 to Count - 1
        /// by the Next and Previous handlers.
        /// </summary>
        private int personIndex;

        private FolderBrowserDialog folderTrainingDialog;
        private System.Windows.Forms.Timer timer1;
        private ToolStrip toolStrip2;
        private ToolStripButton btnTurnCameraOn;
        private ToolStripButton btnTakeSnapshot;
        private ToolStripSplitButton btnGetImages;
        private ToolStripSplitButton btnPerson;
        private ToolStripMenuItem newPersonToolStripMenuItem;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem startTrainingToolStripMenuItem;
        private ToolStripMenuItem startRecognitionToolStripMenuItem;
        private FolderBrowserDialog folderTestImages;
        private ImageBox captureImageBox;
        private GroupBox pixGroup;
        private Button btnGetImageFromDB;
        private Button btnSave;
        private Button btnNewPerson;
        private Button btnCapture;
        private ImageBox imageBoxRecognition;
        private Label label1;
        private Label lblName;
        private Label label3;
        private Label lblSurname;
        private Label label5;
        private Label lblID;
        private  Label lblDate;
        private Label label4;
        private Button btnRecognize;
        private System.ComponentModel.IContainer components = null;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labelStatus;
        private Button btnNext;
        private Button btnPrevious;
        private Label lblPersonCount;
        private Label lblPersonName;
        private ToolStripMenuItem preparationToolStripMenuItem;
        private Button button1;
        private Button button2;





        public MainForm()
        {
            // InitializeComponent runs first because the lines after it set state on controls it
            // creates, including re-enabling btnGetImages, which the designer code disables.
            InitializeComponent();

            
            // Both arrays are built over pixGroup: MyControlArray holds the faces captured for
            // saving, and picBoxControlArray holds the pictures loaded back from the database.
            MyControlArray = new ControlArray(this.pixGroup);
            picBoxControlArray = new PictureBoxControlArray(this.pixGroup);

            // The form starts in preparation mode, so btnCapture_Click fills MyControlArray until
            // Start Recognition switches modes.
            preparationMode = true;
            trainingMode = false;
            recognitionMode = false;

            btnRecognize.Enabled = true;
            btnGetImages.Enabled = true;

            // If creating the Capture throws NullReferenceException, the message is shown and the
            // constructor returns early, leaving capture null and the default labels unset. A
            // later Turn Camera On click then fails inside its own try and reports that the camera
            // cannot be turned on.
            try
            {
                capture = new Capture();
            }
            catch (NullReferenceException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return;
            }



           
            
            lblName.Text = "JOHN";
            lblSurname.Text = "DOE";
            lblID.Text = "TKP400";
        }

        /// <summary>
        /// Attached to Application.Idle by btnTurnCameraOn_Click, so it runs each time the message
        /// queue empties. Each call stores the newest frame in myImage, which btnCapture_Click
        /// reads, and shows it in captureImageBox. Exceptions inside the try are swallowed, which
        /// leaves the previous frame in place.
        /// </summary>
        public void ProcessImage(object sender, EventArgs e)
        {

            
            capture.QueryFrame();

            try
            {
                if (capture != null)
                {
                    myImage = capture.QueryFrame();

                    captureImageBox.Image = myImage;


                }

            }
            catch (Exception)
            {

               
            }

        }



        /// <summary>
        /// Reads the FaceRecognition connection string from the application configuration on every
        /// call and returns an opened connection. A SqlException from Open is shown in a message
        /// box, and the unopened connection object is still returned instead of an exception.
        /// </summary>
        private SqlConnection GetConnection()
    {

        connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["FaceRecognition"].ConnectionString;
       

        SqlConnection myConnection = null;
        try
        {

            myConnection = new SqlConnection(connectionString);
            myConnection.Open();


        }
        catch (SqlException ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.Message);
        }


        return myConnection;

    }






//save to db1 option

    public bool RecordExists(string employeeID)
    {

  

    // Reports whether any Employees row has the given Id, and a null Id is sent as an empty
    // string. A read error is shown and counts as not found. The connection is closed in every
    // case. SaveRecordToDB uses this check to refuse an Id that already exists.
    bool recordFound = false;


    string sqlStr2 = "select * from Employees where Id=@Id";

    SqlConnection connection = GetConnection();
    SqlCommand cmd1 = new SqlCommand(sqlStr2, connection);
    cmd1.Parameters.AddWithValue("@Id", employeeID ?? string.Empty);


            try
            {


                SqlDataReader dr = cmd1.ExecuteReader();

                if (dr.HasRows)
                {
                    recordFound = true;
                }

            }

            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);

            }
            finally
            {
                connection.Close();
            }


    return recordFound;

}

    /// <summary>
    /// Writes one person across two tables inside one transaction: a row in Employees, then ten
    /// rows in Images keyed by the same Id, one per captured picture. The duplicate check runs
    /// first on its own connection, before the transaction opens.
    /// </summary>
    public void SaveRecordToDB(string employeeID)
    {
        bool recordExists = RecordExists(employeeID);

        if (recordExists == true)
        {
            System.Windows.Forms.MessageBox.Show("This Id already exists;change the Id and try again!");
        }

        else
        {
            // The transaction and its commands share one connection, so a rollback undoes them all.
            SqlConnection connection = GetConnection();
            using (SqlTransaction Transact = connection.BeginTransaction())
            {

            try
            {
                //First parts saves date to Employee table 
                string sqlStr1 = "insert into Employees(Id,Name,Surname,Date) Values(@Id,@Name,@Surname,@Date)";

                // The command must carry Transact, because SqlClient rejects a command on a
                // connection that has a pending transaction unless the command is enlisted in it.
                SqlCommand cmd = new SqlCommand(sqlStr1, connection, Transact);

                // The row is stamped with the moment of saving, not the moment of capture.
                Date = DateTime.Now;

                // These values come from the static fields; the employeeID parameter is used only
                // for the duplicate check.
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Name", FirstName);
                cmd.Parameters.AddWithValue("@Surname", Surname);
                cmd.Parameters.AddWithValue("@Date", Date);


                try
                {
                    cmd.ExecuteNonQuery();


                //Second part saves images table

                string sqlStr2 = "insert into Images(Id,Picture) Values(@Id,@Pic)";

                SqlCommand cmd2 = new SqlCommand(sqlStr2, connection, Transact);

                // Writes one Images row for each index from 0 to 9, so ten faces must be in
                // MyControlArray before saving. The cast to Image<Gray, byte> matches what
                // btnCapture_Click stores there.
                for (int i = 0; i <= 9; i++)
                {
                    MemoryStream stream = new MemoryStream();

                    //Get the image from the MyControlArray
                    // Image is in gray shades
                    Image<Gray, byte> image = (Image<Gray, byte>)MyControlArray[i].Image;

                    //copy the image
                    PictureBox pix = new PictureBox();
                    // The Emgu image becomes a Bitmap and is encoded as JPEG into the stream.
                    // These bytes are what the Picture column receives.
                    pix.Image = image.ToBitmap();

                    //select image format 
                    pix.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);

                    byte[] pictureBytes = stream.ToArray();

                        cmd2.Parameters.AddWithValue("@" + "Pic", pictureBytes);

                        cmd2.Parameters.AddWithValue("Id", Id);

                    cmd2.ExecuteNonQuery();
                    // cmd2 is reused for all ten inserts, so its parameters are cleared after each
                    // one, and every insert carries exactly one picture and one Id.
                    cmd2.Parameters.Clear();
                }

                    // Commit comes only after all eleven inserts succeed (one Employees row and
                    // ten Images rows), and any failure jumps to the catch before it.
                    Transact.Commit();              

                }
            catch (Exception ex)
            {

                System.Windows.Forms.MessageBox.Show(ex.Message);

                // Rollback undoes the Employees row and any Images rows already inserted, so a
                // failed save leaves no partial person.
                Transact.Rollback();

                System.Windows.Forms.MessageBox.Show("Transaction rolled back due to a problem" + ex.Message);



            }

        }

        finally
        {

            // Closes the connection whether the save committed or rolled back.
            connection.Close();

        }

            }

     }

  }





        /// <summary>
        /// Stores a person as a single Employee row with ten picture columns; btnSave_Click uses
        /// this version. Because it is one INSERT, the row is written whole or not at all.
        /// </summary>
        public void SaveRecordToDBII(string employeeID)
        {
            //First parts saves date to Employee table 
            string sqlStr1 = "insert into Employee(Id,Name,Surname,Date,Pict1,Pict2,Pict3,Pict4,Pict5,Pict6,Pict7,Pict8,Pict9,Pict10)  Values(@Id,@Name,@Surname,@Date,@Pict1,@Pict2,@Pict3,@Pict4,@Pict5,@Pict6,@Pict7,@Pict8,@Pict9,@Pict10)";

            SqlConnection connection = GetConnection();
            try
            {

                SqlCommand cmd = new SqlCommand(sqlStr1, connection);

                Date = DateTime.Now;

                // The @Id value is taken from the static Id field.
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Name", FirstName);
                cmd.Parameters.AddWithValue("@Surname", Surname);
                cmd.Parameters.AddWithValue("@Date", Date);

                //loop to add the 10  images in the MyControlArray to the Database 
                for (int i = 0; i <= 9; i++)
                {
                    MemoryStream stream = new MemoryStream();

                    //Get the image from the MyControlArray
                    // Image is in gray shades
                    Image<Gray, byte> image = (Image<Gray, byte>)MyControlArray[i].Image;

                    //copy the image
                    PictureBox pix = new PictureBox();
                    pix.Image = image.ToBitmap();

                    //select image format 
                    pix.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);

                    byte[] pictureBytes = stream.ToArray();

                    // Parameter names come from the loop index: i = 0 gives @Pict1 and i = 9 gives
                    // @Pict10, matching the placeholders in sqlStr1.
                    string columnName = "Pict" + (i + 1);
                    cmd.Parameters.AddWithValue("@" + columnName, pictureBytes);
                }

               



                // Runs once, after all ten picture parameters are added. If reading any capture
                // slot throws, the catch below receives it before anything is written.
                cmd.ExecuteNonQuery();

               

            }

            catch(Exception ex)
            {

                System.Windows.Forms.MessageBox.Show( ex.Message);
            }

            finally
            {

                connection.Close();

            }

        }



        // This function retrieve database records and convert it to acceptable format for the app
        private MemoryStream GetImageData(int itemIndex)
        {

            // Wraps the picture bytes of entry itemIndex of employeeRecord, the list
            // GetRecordFromDB fills, in a MemoryStream. An index outside that list throws
            // ArgumentOutOfRangeException from the List indexer.
            Employee emp;

            emp = employeeRecord[itemIndex];

            byte[] ImageByteArray = new byte[0];

            ImageByteArray= emp.pic;



            MemoryStream stream = new MemoryStream(ImageByteArray);

            return stream;

        }

        // This function takes MemoryStream as parameter 
        public void ShowImage(MemoryStream[] stream)
        {

            // A null array is ignored. Otherwise slots 0 to 9 are read, so the array must hold ten
            // streams, and a box is added to picBoxControlArray before each index is assigned.
            if (stream != null)
            {
                for (int i = 0; i < 10; i++)
                {

                   picBoxControlArray.AddImageBox();

                    picBoxControlArray[i].Image = Image.FromStream(stream[i]);



                }

            }



        }

        /// <summary>
        /// Turns the ten picture arrays of one record into ten MemoryStreams in order: slot k holds
        /// pic(k+1), so slot 0 is pic1 and slot 9 is pic10. For a null record the array still has
        /// ten entries, all null.
        /// </summary>
        private MemoryStream[] GetImageData(EmployeeII emp )
        {

            MemoryStream[]  streamPlot= new MemoryStream[10]; 

            if (emp != null)
            {
                
                byte[] pic1 = new byte[0];
                pic1 = emp.pic1;
                streamPlot[0] = new MemoryStream(pic1);



                byte[]  pic2= new byte[0];
                pic2 = emp.pic2;
                streamPlot[1] = new MemoryStream(pic2);


                byte[]  pic3= new byte[0];
                pic3 = emp.pic3;
                streamPlot[2] = new MemoryStream(pic3);

                byte[]  pic4= new byte[0];
                pic4 = emp.pic4;
                streamPlot[3] = new MemoryStream(pic4);


                byte[]  pic5= new byte[0];
                pic5 = emp.pic5;
                streamPlot[4] = new MemoryStream(pic5);

                byte[]  pic6= new byte[0];
                pic6 = emp.pic6;
                streamPlot[5] = new MemoryStream(pic6);

                byte[]  pic7= new byte[0];
                pic7 = emp.pic7;
                streamPlot[6] = new MemoryStream(pic7);

                byte[]  pic8= new byte[0];
                pic8 = emp.pic8;
                streamPlot[7] = new MemoryStream(pic8);

                byte[]  pic9 = new byte[0];
                pic9 = emp.pic9;
                streamPlot[8] = new MemoryStream(pic9);

                byte[]  pic10= new byte[0];
                pic10 = emp.pic10;
                streamPlot[9] = new MemoryStream(pic10);


           }
                
           return streamPlot; 

        }

        /// <summary>
        /// Saves the captured set in the single-table layout, then reloads employeeRecordII so that
        /// the image browser and training include the new person.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveRecordToDBII(Id);
            GetRecordsFromDBII();
        }

        /// <summary>
        /// Loads the Employee row with the given Id, or returns null if no row exists or reading
        /// fails. If several rows share the Id, the loop keeps the last. A DBNull picture column
        /// makes its byte[] cast throw; the exception is shown, and because the record is assigned
        /// only after every field is read, the partly built row is discarded.
        /// </summary>
        private EmployeeII GetRecordFromDBII(string EmpId)
        {
            EmployeeII employeeRecord2 = null;
   
           

            string sqlStr 
            
            
            = "SELECT    Id, Name, Surname, Date, Pict1,Pict2,Pict3,Pict4,Pict5,Pict6,Pict7,Pict8,Pict9,Pict10  "
                                + " FROM     Employee "
                                 + " WHERE (Id=@Id)";

            SqlConnection connection = GetConnection();
            SqlCommand cmd = new SqlCommand(sqlStr, connection);
            cmd.Parameters.AddWithValue("@Id", EmpId ?? string.Empty);


            try
            {


                SqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)

                {

                    while (dr.Read())
                    {


                        EmployeeII emp = new EmployeeII();
                        emp.Id = dr["Id"].ToString();
                        emp.Name = Convert.ToString(dr["Name"]);
                        emp.Surname = dr["Surname"].ToString();
                        emp.Date = Convert.ToDateTime(dr["Date"]);
                        emp.pic1 = (byte[])(dr["Pict1"]);
                        emp.pic2 = (byte[])(dr["Pict2"]);
                        emp.pic3 = (byte[])(dr["Pict3"]);
                        emp.pic4 = (byte[])(dr["Pict4"]);
                        emp.pic5 = (byte[])(dr["Pict5"]);
                        emp.pic6 = (byte[])(dr["Pict6"]);
                        emp.pic7 = (byte[])(dr["Pict7"]);
                        emp.pic8 = (byte[])(dr["Pict8"]);
                        emp.pic9 = (byte[])(dr["Pict9"]);
                        emp.pic10 = (byte[])(dr["Pict10"]);

                        employeeRecord2 = emp;
                        


                    }

                }

            }

            catch (Exception ex)
            {

                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            finally
            {
                connection.Close();
            }


            return employeeRecord2;
       }





        /// <summary>
        /// Replaces employeeRecordII with a fresh list of every Employee row and returns that same
        /// list, so callers can use either the field or the return value. An empty table yields an
        /// empty list. On a read error the message is shown, and the list keeps the rows read
        /// before the failure.
        /// </summary>
        private List<EmployeeII> GetRecordsFromDBII()
        {
            employeeRecordII = new List<EmployeeII>();
            EmployeeII employeeRecord2 =null;



            string sqlStr = "SELECT    Id, Name, Surname, Date, Pict1,Pict2,Pict3,Pict4,Pict5,Pict6,Pict7,Pict8,Pict9,Pict10  "
                                + " FROM     Employee ";
                                


            SqlConnection connection = GetConnection();
            SqlCommand cmd = new SqlCommand(sqlStr, connection);


            try
            {


                SqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)

                {

                    while (dr.Read())
                    {


                        EmployeeII emp = new EmployeeII();
                        emp.Id = dr["Id"].ToString();
                        emp.Name = Convert.ToString(dr["Name"]);
                        emp.Surname = dr["Surname"].ToString();
                        emp.Date = Convert.ToDateTime(dr["Date"]);
                        emp.pic1 = (byte[])(dr["Pict1"]);
                        emp.pic2 = (byte[])(dr["Pict2"]);
                        emp.pic3 = (byte[])(dr["Pict3"]);
                        emp.pic4 = (byte[])(dr["Pict4"]);
                        emp.pic5 = (byte[])(dr["Pict5"]);
                        emp.pic6 = (byte[])(dr["Pict6"]);
                        emp.pic7 = (byte[])(dr["Pict7"]);
                        emp.pic8 = (byte[])(dr["Pict8"]);
                        emp.pic9 = (byte[])(dr["Pict9"]);
                        emp.pic10 = (byte[])(dr["Pict10"]);

                        employeeRecord2 = emp;
                        employeeRecordII.Add(employeeRecord2);



                    }

                }

            }

            catch (Exception ex)
            {

                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            finally
            {
                connection.Close();
            }


            return employeeRecordII;

        }
        



        /// <summary>
        /// Reads the two-table layout. The join yields one row per Images row for the Id, so a
        /// person saved by SaveRecordToDB gives ten entries that share Id and Name but hold
        /// different pictures. The result replaces employeeRecord.
        /// </summary>
        private List<Employee>  GetRecordFromDB(string EmpId)
        {



            employeeRecord = new List<Employee>(); // This list may contain 10 records
           

            string sqlStr = "SELECT     Employees.Id, Employees.Name, Employees.Surname, Employees.Date, Images.Picture "
                                + " FROM     Employees INNER JOIN "
                                + " Images ON Employees.Id = Images.Id "
                                 + " WHERE (Employees.Id=@Id)";

            SqlConnection connection = GetConnection();
            SqlCommand cmd = new SqlCommand(sqlStr, connection);
            cmd.Parameters.AddWithValue("@Id", EmpId ?? string.Empty);


            try
            {


                SqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)

                {

                    int i = 0;

                    while (dr.Read())
                    {


                        Employee emp = new Employee();
                        emp.Id = dr["Id"].ToString();
                        emp.Name = Convert.ToString(dr["Name"]);
                        emp.pic = (byte[])(dr["Picture"]);


                        employeeRecord.Add(emp);

                        i = i + 1;



                    }

                }

            }

            catch (Exception ex)
            {

                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            finally
            {
                connection.Close();
            }


            return employeeRecord;

        }



        
        /// <summary>
        /// Flattens employeeRecordII into the two parallel arrays that TrainingStart passes to the
        /// recognizer: ten images and ten identical labels per person. Picture i of person p goes
        /// to index p * 10 + i, so with three people the arrays hold 30 entries and the fourth
        /// picture of person 2 lands at 23. An empty table gives empty arrays.
        /// </summary>
        private void PrepareImagesAndLabelsArrayDBVersion()
        {
            int ProfileCount = employeeRecordII.Count();
            
                grayImagesLabels = new string[ProfileCount * 10];

                grayImages =new Image<Gray, Byte>[ProfileCount * 10];

            MemoryStream[] stream;



            for (int p = 0; p < ProfileCount;p++)
            {
            
                EmployeeII emp = employeeRecordII[p];

                

                stream = this.GetImageData(emp);

                for (int i = 0; i < 10; i++)
                {
                    // Each stored JPEG is decoded to a Bitmap and wrapped as a gray Emgu image.
                    Image<Gray, byte> newimage = new Image<Gray, byte>((Bitmap)Image.FromStream(stream[i]));

                    grayImages[p*10+i] = newimage.Convert<Gray, byte>();

                    // The label has the form Id:Name,Surname and is stored at the same index as
                    // each of the person's ten images.
                    grayImagesLabels[p * 10 + i] = emp.Id + ":" + emp.Name + "," + emp.Surname;

                }
            }
       }




        private void btnCapture_Click(object sender, EventArgs e)
        {
            // Nothing is captured before the camera has shown a frame.
            if (myImage == null)
                return;

            // Preparation is tested first. If both flags are true, as after Start Preparation
            // following Start Recognition, the frame goes into the preparation set.
            if (preparationMode == true)
            {
                // The count stops at 10 because the save loops read exactly indices 0 to 9 of
                // MyControlArray. Start Preparation resets it for the next person's images.
                if (buttonCount < 10)
                {
                    // The live frame is converted to gray and resized with nearest-neighbour
                    // interpolation to 120 wide by 100 high. The recognition branch uses the same
                    // size, so training faces and query faces have matching dimensions.
                    Image<Gray, byte> face = myImage.Convert<Gray, byte>();

                    // A box is added before slot buttonCount is assigned; with buttonCount 3, the
                    // fourth face goes into index 3.
                    MyControlArray.AddImageBox();

                    MyControlArray[buttonCount].Image = face.Resize(120, 100, Emgu.CV.CvEnum.INTER.CV_INTER_NN, false);

                    buttonCount++;


                }
                  
                    
            }

            else if (recognitionMode == true)
            {
                Image<Gray, byte> face = myImage.Convert<Gray, byte>();
                // The query face is kept in imageBoxRecognition, where btnRecognize_Click reads
                // it.
                imageBoxRecognition.Image = face.Resize(120, 100, Emgu.CV.CvEnum.INTER.CV_INTER_NN, false);
            }





        }

       





        private void btnNewPerson_Click(object sender, EventArgs e)
        {
           // Opens NewPerson modally with this form passed in, and execution resumes here after
           // that dialog closes.
           NewPerson ff = new NewPerson(this);
           ff.ShowDialog(this);
  
        }


        private void btnGetImageFromDB_Click(object sender, EventArgs e)
        {
          
          
            // Loads the record with the fixed Id shown here from the single-table layout and shows
            // its ten pictures through ShowImage.
            ShowImage(this.GetImageData(GetRecordFromDBII("ABC200")));
    
    
        
        }

        /// <summary>
        /// The three calls must run in this order: the first reloads employeeRecordII, the second
        /// builds grayImages and grayImagesLabels from it, and the third trains on those arrays.
        /// The status set afterwards replaces the text TrainingStart left.
        /// </summary>
        private void btnTraining_Click(object sender, EventArgs e)
        {
            GetRecordsFromDBII();
            PrepareImagesAndLabelsArrayDBVersion();
            TrainingStart();

            labelStatus.Text = "Training has finished!";

        }



        /// <summary>
        /// Builds the recognizer from grayImages and grayImagesLabels, so
        /// PrepareImagesAndLabelsArrayDBVersion must have run first. The termination criteria use
        /// epsilon 0.001 and are passed by reference, as the constructor signature requires,
        /// together with 5000.
        /// </summary>
        public void TrainingStart()
        {



            labelStatus.Text = "Training has started!";
            labelStatus.ForeColor = Color.Blue;

            

            termCrit = new MCvTermCriteria(.001);



            imageRecognizer = new EigenObjectRecognizer(
            grayImages,
           grayImagesLabels,
           5000,
           ref termCrit);

            // A constructor call never yields null, so this branch runs whenever construction
            // returns. A failure would arrive as an exception instead.
            if (imageRecognizer!=null)
            {
                labelStatus.Text = "Training Finished";
            }


        }

        private void btnRecognize_Click(object sender, EventArgs e)
        {

          

            // imageRecognizer is checked first, so grayImages.Count() is only reached once
            // training has created the arrays. An empty training set is refused too.
            if (imageRecognizer == null || grayImages.Count() <= 0)
            {
                System.Windows.Forms.MessageBox.Show("You have not done the training phase!");
                return;
            }

            // Nothing is recognized before a face has been captured.
            if (imageBoxRecognition.Image == null)
                return;

            // The captured face is wrapped again as a gray Emgu image, built from the Bitmap of
            // the box, before it is matched.
            Image<Gray, byte> eyeImageOne = new Image<Gray, byte>(imageBoxRecognition.Image.Bitmap);

            string recognizedPerson = imageRecognizer.Recognize(eyeImageOne);

            // Only lblName receives the result; the surname, Id and date labels keep their
            // previous text.
            lblName.Text = recognizedPerson;
        }

        /// <summary>
        /// The first click starts the camera. Later clicks find CameraOn set and only adjust
        /// Playing and related state, so ProcessImage is attached to Application.Idle only once.
        /// </summary>
        private void btnTurnCameraOn_Click(object sender, EventArgs e)
        {

            if (CameraOn == true)
            {
                if (Playing == false)
                {
                    Playing = true;
                    trainingMode = false;
                    btnGetImages.Enabled = false;
                    labelStatus.Text = "Camera On !";


                }

                else
                {

                }
            }

            else
            {

                try
                {
                    image = capture.QueryFrame();
                    double fps = capture.GetCaptureProperty(CAP_PROP.CV_CAP_PROP_FPS);
                    // The frame is requested as 240 wide by 200 high, and the camera driver may
                    // still deliver another size.
                    capture.SetCaptureProperty(CAP_PROP.CV_CAP_PROP_FRAME_HEIGHT, 200);
                    capture.SetCaptureProperty(CAP_PROP.CV_CAP_PROP_FRAME_WIDTH, 240);

                    CameraOn = true;
                    Playing = true;



                    labelStatus.Text = "Camera on !";
                    btnTakeSnapshot.Enabled = true;

                    // From here on, ProcessImage runs on each idle pass of the UI loop and keeps
                    // captureImageBox and myImage current.
                    Application.Idle += ProcessImage;
                }
                catch
                {
                    // On failure, Playing is cleared and CameraOn stays false, so the next click
                    // retries the full start-up.
                    Playing = false;
                    System.Windows.Forms.MessageBox.Show("Cannot turn on  the camera !");
                }



            }
        }

        private void stripTraining_Click(object sender, EventArgs e)
        {
          
        }

        private void stripRecognition_Click(object sender, EventArgs e)
        {
            recognitionMode = true;
            trainingMode = false;
        }

        private void btnTakeSnapshot_Click(object sender, EventArgs e)
        {
            // The toolbar snapshot does exactly what Capture Image does, and it is enabled only
            // once the camera has started.
            btnCapture_Click(sender, e);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

        }

        private void newPersonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnNewPerson_Click(sender, e);
        }

        private void startTrainingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the same three-step sequence as btnTraining_Click, in the same order.
            GetRecordsFromDBII();
            PrepareImagesAndLabelsArrayDBVersion();
            TrainingStart();

            labelStatus.Text = "Training has finished!";
        }

        private void startRecognitionToolStripMenuItem_Click(object sender, EventArgs e)
        {

            btnRecognize.Enabled = true;
           

            imageBoxRecognition.Enabled = true;

            // With preparationMode false, btnCapture_Click takes its recognition branch and fills
            // imageBoxRecognition.
            preparationMode = false;
            trainingMode = false;
            recognitionMode = true;
        }

        private void btnGetImages_ButtonClick(object sender, EventArgs e)
        {

            // Reloads every person before showing one, so a set saved since the last load is
            // included.
            employeeRecordII = GetRecordsFromDBII();
            // If the Employee table has no rows, ElementAt throws.
            MemoryStream[] stream = this.GetImageData(employeeRecordII.ElementAt(personIndex));

            if (picBoxControlArray.Count > 0)
            {
                picBoxControlArray.Clear();

                for (int i = 0; i < 10; i++)
                {
                    picBoxControlArray[i].Image = null;
                }
            }

            // Slots 0 to 9 are filled from the ten streams, pic1 to pic10, and a box is added
            // before each one.
            for (int i = 0; i < 10; i++)
            {

                picBoxControlArray.AddImageBox();

                picBoxControlArray[i].Image = Image.FromStream(stream[i]);



            }
            
            // Shown as a one-based position: personIndex 0 with three people reads 1/3.
            lblPersonCount.Text =   (1 + personIndex).ToString()+ "/" + employeeRecordII.Count.ToString();
            lblPersonName.Text = employeeRecordII[personIndex].Name.ToString();

        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {


            // At index 0 nothing happens. Otherwise the index moves back before loading; for
            // example, from 2 to 1 the ten boxes are refilled and the label reads 2/N.
            if (personIndex > 0)
            {

                try
                {
                    personIndex--;

                   MemoryStream[]  stream = this.GetImageData(employeeRecordII.ElementAt(personIndex));

                    for (int i = 0; i < 10; i++)

                        picBoxControlArray[i].Image = Image.FromStream(stream[i]);

                }

                catch (Exception ex)
                {

                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }

                lblPersonCount.Text = (personIndex + 1).ToString() + "/" + employeeRecordII.Count.ToString();
                lblPersonName.Text = employeeRecordII[personIndex].Name.ToString();


                // Reaching index 0 disables Previous, and Next is re-enabled because a step back
                // always leaves a later person.
                if (personIndex < 1)
                    btnPrevious.Enabled = false;

                if (personIndex < employeeRecordII.Count)
                    btnNext.Enabled = true;

            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {

            if (personIndex < employeeRecordII.Count)
            {
                // The index only advances while it is below the last position, so it never exceeds
                // Count - 1. It moves before loading, so the images and the labels both refer to
                // the new position.
                if (personIndex < employeeRecordII.Count - 1)
                {
                    personIndex++;
                }
                try
                {
                   MemoryStream[]  stream = this.GetImageData(employeeRecordII.ElementAt(personIndex));

                    for (int i = 0; i < 10; i++)

                        picBoxControlArray[i].Image = Image.FromStream(stream[i]);

                }

                catch (Exception ex)
                {

                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }


                lblPersonCount.Text =( 1+personIndex).ToString()+ "/" + employeeRecordII.Count.ToString();
                lblPersonName.Text = employeeRecordII[personIndex].Name.ToString();


                if (personIndex > 0)
                    btnPrevious.Enabled = true;

                // With three people, moving from 1 to 2 shows 3/3 and disables Next, because no
                // later person exists.
                if (personIndex == employeeRecordII.Count - 1)
                    btnNext.Enabled = false;




            }

        }

        /// <summary>
        /// Starts a new capture set: buttonCount returns to 0 so the next ten snapshots refill
        /// MyControlArray from index 0, and the recognition controls are disabled.
        /// </summary>
        private void preparationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnCapture.Enabled = true;
           

            imageBoxRecognition.Enabled = false;
            btnRecognize.Enabled = false;

            preparationMode = true;
            buttonCount = 0;


            if (picBoxControlArray.Count > 0)
            {
                picBoxControlArray.Clear();

                for (int i = 0; i < 10; i++)
                {
                    picBoxControlArray[i].Image = null;
                }
            }
            

        }

        private void btnPerson_ButtonClick(object sender, EventArgs e)
        {
            btnNewPerson_Click(sender, e);
        }

        /// <summary>
        /// Disposes the designer-owned components, including timer1, before the base form releases
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
     

        /// <summary>
        /// Designer layout code that also wires events: GET ALL IMAGES and the Images toolbar
        /// button both run btnGetImages_ButtonClick, the Training button runs btnTraining_Click,
        /// and Take Snapshot and Images start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            folderTrainingDialog = new System.Windows.Forms.FolderBrowserDialog();
            timer1 = new System.Windows.Forms.Timer(components);
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            btnTurnCameraOn = new System.Windows.Forms.ToolStripButton();
            btnTakeSnapshot = new System.Windows.Forms.ToolStripButton();
            btnGetImages = new System.Windows.Forms.ToolStripSplitButton();
            btnPerson = new System.Windows.Forms.ToolStripSplitButton();
            newPersonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            startTrainingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            startRecognitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            folderTestImages = new System.Windows.Forms.FolderBrowserDialog();
            captureImageBox = new Emgu.CV.UI.ImageBox();
            pixGroup = new System.Windows.Forms.GroupBox();
            lblPersonCount = new System.Windows.Forms.Label();
            lblPersonName = new System.Windows.Forms.Label();
            btnNext = new System.Windows.Forms.Button();
            btnPrevious = new System.Windows.Forms.Button();
            btnGetImageFromDB = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            btnNewPerson = new System.Windows.Forms.Button();
            btnCapture = new System.Windows.Forms.Button();
            imageBoxRecognition = new Emgu.CV.UI.ImageBox();
            label1 = new System.Windows.Forms.Label();
            lblName = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            lblSurname = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            lblID = new System.Windows.Forms.Label();
            lblDate = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            btnRecognize = new System.Windows.Forms.Button();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            labelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            preparationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            button1 = new System.Windows.Forms.Button();
            button2 = new System.Windows.Forms.Button();
            toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)captureImageBox).BeginInit();
            pixGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imageBoxRecognition).BeginInit();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnTurnCameraOn, btnTakeSnapshot, btnGetImages, btnPerson, toolStripSplitButton1 });
            toolStrip2.Location = new System.Drawing.Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(821, 25);
            toolStrip2.TabIndex = 34;
            toolStrip2.Text = "toolStrip2";
            // 
            // btnTurnCameraOn
            // 
            btnTurnCameraOn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnTurnCameraOn.Image = (System.Drawing.Image)resources.GetObject("btnTurnCameraOn.Image");
            btnTurnCameraOn.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnTurnCameraOn.Name = "btnTurnCameraOn";
            btnTurnCameraOn.Size = new System.Drawing.Size(23, 22);
            btnTurnCameraOn.Text = "Turn camera on";
            btnTurnCameraOn.Click += new System.EventHandler(btnTurnCameraOn_Click);
            // 
            // btnTakeSnapshot
            // 
            btnTakeSnapshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnTakeSnapshot.Enabled = false;
            btnTakeSnapshot.Image = (System.Drawing.Image)resources.GetObject("btnTakeSnapshot.Image");
            btnTakeSnapshot.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnTakeSnapshot.Name = "btnTakeSnapshot";
            btnTakeSnapshot.Size = new System.Drawing.Size(23, 22);
            btnTakeSnapshot.Text = "Take snapshot";
            btnTakeSnapshot.Click += new System.EventHandler(btnTakeSnapshot_Click);
            // 
            // btnGetImages
            // 
            btnGetImages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnGetImages.Enabled = false;
            btnGetImages.Image = (System.Drawing.Image)resources.GetObject("btnGetImages.Image");
            btnGetImages.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnGetImages.Name = "btnGetImages";
            btnGetImages.Size = new System.Drawing.Size(32, 22);
            btnGetImages.Text = "Images";
            btnGetImages.ToolTipText = "Get Images";
            btnGetImages.ButtonClick += new System.EventHandler(btnGetImages_ButtonClick);
            // 
            // btnPerson
            // 
            btnPerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPerson.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { newPersonToolStripMenuItem });
            btnPerson.Image = (System.Drawing.Image)resources.GetObject("btnPerson.Image");
            btnPerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPerson.Name = "btnPerson";
            btnPerson.Size = new System.Drawing.Size(32, 22);
            btnPerson.Text = "New Person";
            btnPerson.ButtonClick += new System.EventHandler(btnPerson_ButtonClick);
            // 
            // newPersonToolStripMenuItem
            // 
            newPersonToolStripMenuItem.Name = "newPersonToolStripMenuItem";
            newPersonToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            newPersonToolStripMenuItem.Text = "New person";
            newPersonToolStripMenuItem.Click += new System.EventHandler(newPersonToolStripMenuItem_Click);
            // 
            // toolStripSplitButton1
            // 
            toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { startTrainingToolStripMenuItem, startRecognitionToolStripMenuItem, preparationToolStripMenuItem });
            toolStripSplitButton1.Image = (System.Drawing.Image)resources.GetObject("toolStripSplitButton1.Image");
            toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripSplitButton1.Name = "toolStripSplitButton1";
            toolStripSplitButton1.Size = new System.Drawing.Size(32, 22);
            toolStripSplitButton1.Text = "toolStripSplitButton1";
            // 
            // startTrainingToolStripMenuItem
            // 
            startTrainingToolStripMenuItem.Name = "startTrainingToolStripMenuItem";
            startTrainingToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            startTrainingToolStripMenuItem.Text = "StartTraining";
            startTrainingToolStripMenuItem.Click += new System.EventHandler(startTrainingToolStripMenuItem_Click);
            // 
            // startRecognitionToolStripMenuItem
            // 
            startRecognitionToolStripMenuItem.Name = "startRecognitionToolStripMenuItem";
            startRecognitionToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            startRecognitionToolStripMenuItem.Text = "Start Recognition";
            startRecognitionToolStripMenuItem.Click += new System.EventHandler(startRecognitionToolStripMenuItem_Click);
            // 
            // captureImageBox
            // 
            captureImageBox.BackColor = System.Drawing.Color.Ivory;
            captureImageBox.Cursor = System.Windows.Forms.Cursors.Cross;
            captureImageBox.Location = new System.Drawing.Point(12, 28);
            captureImageBox.Name = "captureImageBox";
            captureImageBox.Size = new System.Drawing.Size(271, 208);
            captureImageBox.TabIndex = 36;
            captureImageBox.TabStop = false;
            // 
            // pixGroup
            // 
            pixGroup.Controls.Add(button2);
            pixGroup.Controls.Add(lblPersonCount);
            pixGroup.Controls.Add(lblPersonName);
            pixGroup.Controls.Add(btnNext);
            pixGroup.Controls.Add(btnPrevious);
            pixGroup.Controls.Add(btnGetImageFromDB);
            pixGroup.Controls.Add(btnSave);
            pixGroup.Location = new System.Drawing.Point(376, 28);
            pixGroup.Name = "pixGroup";
            pixGroup.Size = new System.Drawing.Size(433, 632);
            pixGroup.TabIndex = 37;
            pixGroup.TabStop = false;
            pixGroup.Tag = "";
            pixGroup.Text = "IMAGES DISPLAY";
            // 
            // lblPersonCount
            // 
            lblPersonCount.AutoSize = true;
            lblPersonCount.Location = new System.Drawing.Point(182, 492);
            lblPersonCount.Name = "lblPersonCount";
            lblPersonCount.Size = new System.Drawing.Size(71, 13);
            lblPersonCount.TabIndex = 48;
            lblPersonCount.Text = "Person Count";
            // 
            // lblPersonName
            // 
            lblPersonName.AutoSize = true;
            lblPersonName.Location = new System.Drawing.Point(182, 470);
            lblPersonName.Name = "lblPersonName";
            lblPersonName.Size = new System.Drawing.Size(71, 13);
            lblPersonName.TabIndex = 47;
            lblPersonName.Text = "PersonName:";
            // 
            // btnNext
            // 
            btnNext.Location = new System.Drawing.Point(339, 482);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(42, 23);
            btnNext.TabIndex = 17;
            btnNext.Text = ">>";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // btnPrevious
            // 
            btnPrevious.Location = new System.Drawing.Point(61, 482);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Size = new System.Drawing.Size(46, 23);
            btnPrevious.TabIndex = 18;
            btnPrevious.Text = "<<";
            btnPrevious.UseVisualStyleBackColor = true;
            btnPrevious.Click += btnPrevious_Click;
            // 
            // btnGetImageFromDB
            // 
            btnGetImageFromDB.Location = new System.Drawing.Point(294, 599);
            btnGetImageFromDB.Name = "btnGetImageFromDB";
            btnGetImageFromDB.Size = new System.Drawing.Size(133, 23);
            btnGetImageFromDB.TabIndex = 16;
            btnGetImageFromDB.Text = "GET IMAGE SET";
            btnGetImageFromDB.UseVisualStyleBackColor = true;
            btnGetImageFromDB.Click += btnGetImageFromDB_Click;
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(6, 599);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(147, 23);
            btnSave.TabIndex = 12;
            btnSave.Text = "SAVE IMAGE SET";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnNewPerson
            // 
            btnNewPerson.Location = new System.Drawing.Point(107, 300);
            btnNewPerson.Name = "btnNewPerson";
            btnNewPerson.Size = new System.Drawing.Size(80, 23);
            btnNewPerson.TabIndex = 39;
            btnNewPerson.Text = "New Person";
            btnNewPerson.UseVisualStyleBackColor = true;
            btnNewPerson.Click += btnNewPerson_Click;
            // 
            // btnCapture
            // 
            btnCapture.Location = new System.Drawing.Point(12, 300);
            btnCapture.Name = "btnCapture";
            btnCapture.Size = new System.Drawing.Size(89, 23);
            btnCapture.TabIndex = 38;
            btnCapture.Text = "Capture Image";
            btnCapture.UseVisualStyleBackColor = true;
            btnCapture.Click += btnCapture_Click;
            // 
            // imageBoxRecognition
            // 
            imageBoxRecognition.BackColor = System.Drawing.Color.Ivory;
            imageBoxRecognition.Cursor = System.Windows.Forms.Cursors.Cross;
            imageBoxRecognition.Location = new System.Drawing.Point(12, 411);
            imageBoxRecognition.Name = "imageBoxRecognition";
            imageBoxRecognition.Size = new System.Drawing.Size(233, 243);
            imageBoxRecognition.TabIndex = 41;
            imageBoxRecognition.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(251, 422);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(38, 13);
            label1.TabIndex = 42;
            label1.Text = "Name:";
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(251, 446);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(35, 13);
            lblName.TabIndex = 43;
            lblName.Text = "Name";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(251, 479);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(52, 13);
            label3.TabIndex = 44;
            label3.Text = "Surname:";
            // 
            // lblSurname
            // 
            lblSurname.AutoSize = true;
            lblSurname.Location = new System.Drawing.Point(251, 510);
            lblSurname.Name = "lblSurname";
            lblSurname.Size = new System.Drawing.Size(49, 13);
            lblSurname.TabIndex = 45;
            lblSurname.Text = "Surname";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(251, 547);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(70, 13);
            label5.TabIndex = 46;
            label5.Text = "Employee ID:";
            // 
            // lblID
            // 
            lblID.AutoSize = true;
            lblID.Location = new System.Drawing.Point(251, 574);
            lblID.Name = "lblID";
            lblID.Size = new System.Drawing.Size(67, 13);
            lblID.TabIndex = 47;
            lblID.Text = "Employee ID";
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new System.Drawing.Point(253, 627);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(30, 13);
            lblDate.TabIndex = 49;
            lblDate.Text = "Date";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(253, 600);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(33, 13);
            label4.TabIndex = 48;
            label4.Text = "Date:";
            // 
            // btnRecognize
            // 
            btnRecognize.Location = new System.Drawing.Point(12, 382);
            btnRecognize.Name = "btnRecognize";
            btnRecognize.Size = new System.Drawing.Size(89, 23);
            btnRecognize.TabIndex = 50;
            btnRecognize.Text = "RECOGNIZE";
            btnRecognize.UseVisualStyleBackColor = true;
            btnRecognize.Click += btnRecognize_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { labelStatus });
            statusStrip1.Location = new System.Drawing.Point(0, 675);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(821, 22);
            statusStrip1.TabIndex = 51;
            statusStrip1.Text = "statusStrip2";
            // 
            // labelStatus
            // 
            labelStatus.Name = "labelStatus";
            labelStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // preparationToolStripMenuItem
            // 
            preparationToolStripMenuItem.Name = "preparationToolStripMenuItem";
            preparationToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            preparationToolStripMenuItem.Text = "Start Preparation";
            preparationToolStripMenuItem.Click += preparationToolStripMenuItem_Click;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(203, 300);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(80, 23);
            button1.TabIndex = 52;
            button1.Text = "Training";
            button1.UseVisualStyleBackColor = true;
            button1.Click += btnTraining_Click;
            // 
            // button2
            // 
            button2.Location = new System.Drawing.Point(155, 599);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(133, 23);
            button2.TabIndex = 49;
            button2.Text = "GET ALL IMAGES";
            button2.UseVisualStyleBackColor = true;
            button2.Click += btnGetImages_ButtonClick;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(821, 697);
            Controls.Add(button1);
            Controls.Add(statusStrip1);
            Controls.Add(btnRecognize);
            Controls.Add(lblDate);
            Controls.Add(label4);
            Controls.Add(lblID);
            Controls.Add(label5);
            Controls.Add(lblSurname);
            Controls.Add(label3);
            Controls.Add(lblName);
            Controls.Add(label1);
            Controls.Add(imageBoxRecognition);
            Controls.Add(btnNewPerson);
            Controls.Add(btnCapture);
            Controls.Add(pixGroup);
            Controls.Add(captureImageBox);
            Controls.Add(toolStrip2);
            Name = "MainForm";
            Text = "Live Face Recognition";
            Load += MainForm_Load;
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)captureImageBox).EndInit();
            pixGroup.ResumeLayout(false);
            pixGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)imageBoxRecognition).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

    }



}
